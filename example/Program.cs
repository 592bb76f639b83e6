// Plays each input line on one scene and prints the state after it.
var scene = new Scene();
while (Console.ReadLine() is { } line) Console.WriteLine(scene.Play(line));
