// The start: does the engine's part for one of the game's scripts, on the stand-in of stubs/UnityEngine.
// dotnet run --project example -- SCRIPT [FIELD=VALUE ...], then one frame a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Runs one game script outside Unity: finds its type by name beside navMesh, puts it on a new
// GameObject and sets public fields from the FIELD=VALUE arguments. Each input line then sets
// input, waits or calls a method, advances the stub engine and prints the clock and every live
// object's position.
Type type = typeof(navMesh).Assembly.GetType(args[0]);
Component script = new GameObject(args[0]).AddComponent(type);
foreach (string setting in args.Skip(1))
{
    string name = setting.Split('=')[0], text = setting.Split('=')[1];
    FieldInfo field = type.GetField(name);
    // A List<node> field takes the Nodes format. A component field gets a new GameObject named
    // after the field and placed at x,y,z, e.g. crosshair=0,1,0; the field receives its Transform,
    // or a new component of the field's type. Other fields are converted with the invariant
    // culture, e.g. speed=10.
    if (field.FieldType == typeof(List<node>))
        field.SetValue(script, Nodes(text));
    else if (typeof(Component).IsAssignableFrom(field.FieldType))
    {
        GameObject made = new GameObject(name);
        made.transform.position = Vec(text);
        field.SetValue(script, field.FieldType == typeof(Transform) ? made.transform : made.AddComponent(field.FieldType));
    }
    else
        field.SetValue(script, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
}

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (word[0])
    {
        case "down":
        case "up":
            // "down X Y" or "up X Y" sets a press or release at GUI point (X, Y), which Frame
            // clears after one frame.
            Input.down = word[0] == "down";
            Input.up = !Input.down;
            Input.x = Num(word[1]);
            Input.y = Num(word[2]);
            break;
        case "keys":
            Input.axes["Horizontal"] = Num(word[1]);
            Input.axes["Vertical"] = Num(word[2]);
            if (word.Length > 3)
                Input.buttons.Add("Jump");
            else
                Input.buttons.Remove("Jump");
            break;
        case "wait":
            // Runs 0.1 s frames until the span has passed; the 0.01 margin absorbs float drift, so
            // "wait 0.3" from 0 runs three frames.
            for (float end = Time.time + Num(word[1]); Time.time < end - 0.01f;)
                Engine.Frame();
            break;
        case "call":
            MethodInfo method = type.GetMethod(word[1]);
            // Arguments follow the parameters in order: a Vector3 is written x,y,z, and other
            // types are converted from text.
            object[] values = method.GetParameters().Select((p, i) => p.ParameterType == typeof(Vector3) ? Vec(word[i + 2]) : Convert.ChangeType(word[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            object result = method.Invoke(script, values);
            if (result is List<Vector3> path)
            {
                Console.WriteLine("path " + string.Join(" ", path));
                ((navMesh)script).drawPath(path, new Color(0, 1, 0));
            }
            else if (method.ReturnType != typeof(void))
                Console.WriteLine(result ?? "null");
            break;
    }
    // "wait" has already run its frames; every other line, an unknown word included, advances
    // exactly one.
    if (word[0] != "wait")
        Engine.Frame();
    Console.WriteLine($"{Time.time:0.0}s " + string.Join(", ", GameObject.live.Select(o => o.name + " " + o.transform.position)));
}

static float Num(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static Vector3 Vec(string text)
{
    float[] c = text.Split(',').Select(Num).ToArray();
    return new Vector3(c[0], c[1], c[2]);
}

static List<node> Nodes(string text)
{
    // Format x,y,z>i,j;... with neighbour indices after '>', e.g. 0,0,0>1;1,0,0>0 links two nodes
    // both ways at distance 1. Distances are filled in afterwards because an index may point to a
    // later node.
    List<node> nodes = text.Split(';').Select(each => each.Split('>')).Select(part => new node { position = Vec(part[0]), neighbors = part.Length > 1 && part[1] != "" ? part[1].Split(',').Select(int.Parse).ToArray() : new int[0] }).ToList();
    foreach (node each in nodes)
        each.distanceToNeighbors = each.neighbors.Select(i => Vector3.Distance(each.position, nodes[i].position)).ToArray();
    return nodes;
}
