// Does Unity's part: builds the scene a user would build in the editor, calls Start once and Update each frame.
// Usage: dotnet run --project example -- X Y [invert-h] [invert-v]
using System;
using System.Globalization;
using UnityEngine;

GameObject head = new GameObject("Head");
Renderer headModel = head.AddComponent<Renderer>();
headModel.materials = new[] { new Material(), new Material() };		//left iris at 0, right iris at 1

Transform eyeLevel = new GameObject("EyeLevel").transform;
eyeLevel.parent = head.transform;
eyeLevel.localPosition = new Vector3(0, 0, 0);

Transform target = new GameObject("Target").transform;
target.parent = eyeLevel;
target.localPosition = new Vector3(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture), 2);

XenoEyeIrisFocus focus = head.AddComponent<XenoEyeIrisFocus>();
focus.HeadModel = headModel;
focus.EyeLevel = eyeLevel;
focus.Target = target;
focus.EyeSetting = new Eyes { IrisLeftIndex = 0, IrisRightIndex = 1 };
focus.InvertHorizontal = Array.IndexOf(args, "invert-h", 2) >= 0;
focus.InvertVertical = Array.IndexOf(args, "invert-v", 2) >= 0;

Time.deltaTime = 0.5f;
focus.SendMessage("Start");
Frames("target");
focus.Target = null;
Frames("no target");

void Frames(string label)
{
	for (int frame = 1; frame <= 5; frame++)
	{
		focus.SendMessage("Update");
		Vector2 left = headModel.materials[0].GetTextureOffset("_MainTex"), right = headModel.materials[1].GetTextureOffset("_MainTex");
		Console.WriteLine($"{label}, frame {frame}: left ({left.x:F4}, {left.y:F4})  right ({right.x:F4}, {right.y:F4})");
	}
}
