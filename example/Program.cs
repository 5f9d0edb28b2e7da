// Plays the engine's part: creates the game's script, starts it and runs a few frames. The
// renderer stand-in writes each draw call to the console.
var game = new main.GameMain();
game.Start();
for (int frame = 0; frame < 3; frame++)
{
	System.Console.WriteLine("-- frame " + frame);
	game.Update();
}
