// The host: plays the scene a line of input at a time and prints the state.
var scene = new Scene();
for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(scene.Play(line));
