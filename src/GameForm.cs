/*
 * Maps the shared TownScale value to a background-music index for the game form.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// BGM規模
        /// </summary>
        public static int SoundMainBGM()
        {
            // Stays 0 when TownScale is above 4, because no branch matches.
            int loadBgm = 0;

            // Each threshold picks one index, so TownScale 3 gives 2 and anything at or below 1
            // gives 0.
            if (TownScale <= 1)
            {
                loadBgm = 0;
            }
            else if (TownScale <= 2)
            {
                loadBgm = 1;
            }
            else if (TownScale <= 3)
            {
                loadBgm = 2;
            }
            else if (TownScale <= 4)
            {
                loadBgm = 3;
            }

            return loadBgm;
        }

    }//End of Class
}//End of Namespace
