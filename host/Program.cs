// The one short example that does Unity's part: it starts the game on the engine stand-in.
System.Console.WriteLine("host: the start chain is not built yet");
