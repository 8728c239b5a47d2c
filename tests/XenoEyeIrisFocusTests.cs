/*
 * Builds the scene a user would set up (a head with two iris materials, an eye level offset from
 * the head's pivot and a world-space target), then sends Start once and Update per frame with a
 * chosen Time.deltaTime, as Unity would. After each frame it reads back the "_MainTex" offsets of
 * material 0 (left iris) and material 1 (right iris), rounds them and compares them with exact
 * tuples.
 */
using System;
using UnityEngine;
using Xunit;

public class XenoEyeIrisFocusTests
{
	//the scene a user builds: head with two iris materials, eye level off the head's pivot, target in world space
	static XenoEyeIrisFocus Scene(Vector3 target, Vector3 headPosition, Quaternion headRotation)
	{
		GameObject head = new GameObject("Head");
		head.transform.localPosition = headPosition;
		head.transform.localRotation = headRotation;
		XenoEyeIrisFocus focus = head.AddComponent<XenoEyeIrisFocus>();
		focus.HeadModel = head.AddComponent<Renderer>();
		focus.HeadModel.materials = new[] { new Material(), new Material() };
		focus.EyeLevel = new GameObject("EyeLevel").transform;
		focus.EyeLevel.parent = head.transform;
		// Nonzero, so offsets measured from the head's pivot instead of the eye level would come
		// out different.
		focus.EyeLevel.localPosition = new Vector3(0.01f, 0.1f, 0.08f);
		focus.Target = new GameObject("Target").transform;
		focus.Target.position = target;
		focus.EyeSetting = new Eyes { IrisLeftIndex = 0, IrisRightIndex = 1 };
		// Sent last, once every field above is assigned.
		focus.SendMessage("Start");
		return focus;
	}

	static XenoEyeIrisFocus Scene(Vector3 target) => Scene(target, new Vector3(0, 0, 0), Quaternion.identity);

	//one frame, then the left and right offsets rounded
	static (float, float, float, float) Update(XenoEyeIrisFocus focus, float deltaTime)
	{
		// Time.deltaTime is a static field shared by all tests, so it is set before every frame
		// rather than once.
		Time.deltaTime = deltaTime;
		focus.SendMessage("Update");
		Vector2 left = focus.HeadModel.materials[0].GetTextureOffset("_MainTex"), right = focus.HeadModel.materials[1].GetTextureOffset("_MainTex");
		// Rounding to four places lets exact tuple equality pass despite float error in the
		// rotations.
		return (MathF.Round(left.x, 4), MathF.Round(left.y, 4), MathF.Round(right.x, 4), MathF.Round(right.y, 4));
	}

	[Fact]
	public void FollowsTheTargetAsSeenFromTheEyeLevel()
	{
		//head at (0, 1.6, 0) turned 90 degrees about Y: the target is at (0.04, -0.1, 0.5) from the eye level
		Vector3 target = new Vector3(0.58f, 1.6f, -0.05f), head = new Vector3(0, 1.6f, 0);
		Quaternion turned = new Quaternion(0, MathF.Sqrt(0.5f), 0, MathF.Sqrt(0.5f));
		Assert.Equal((0.04f, 0.1f, 0.04f, 0.1f), Update(Scene(target, head, turned), 1));

		XenoEyeIrisFocus slow = Scene(target, head, turned);
		slow.SpeedOfLooking = 0.25f;
		// A quarter of the full-speed result: 0.04 and 0.1 become 0.01 and 0.025.
		Assert.Equal((0.01f, 0.025f, 0.01f, 0.025f), Update(slow, 1));
	}

	[Fact]
	public void ClampsTheIrisToTheWhiteOfTheEye()
	{
		// Far targets in either direction hit the bounds, and the horizontal bound differs per
		// eye, 0.07 against 0.1, mirrored for the opposite target.
		Assert.Equal((0.07f, -0.15f, 0.1f, -0.15f), Update(Scene(new Vector3(5, 5, 2)), 1));
		Assert.Equal((-0.1f, 0.15f, -0.07f, 0.15f), Update(Scene(new Vector3(-5, -5, 2)), 1));
	}

	[Fact]
	public void InvertFlipsHorizontalAndVertical()
	{
		XenoEyeIrisFocus focus = Scene(new Vector3(0.05f, 0, 2));
		focus.InvertHorizontal = true;
		focus.InvertVertical = true;
		// From the eye level at (0.01, 0.1, 0.08) the target lies at (0.04, -0.1, 1.92), which
		// gives the first test's (0.04, 0.1) with both axes negated.
		Assert.Equal((-0.04f, -0.1f, -0.04f, -0.1f), Update(focus, 1));
	}

	[Fact]
	public void RecentresWhenTheTargetIsLost()
	{
		XenoEyeIrisFocus focus = Scene(new Vector3(0.05f, 0, 2));
		Update(focus, 1);
		focus.Target = null;
		// After one full frame at (0.04, 0.1), half a second with no target halves both values.
		Assert.Equal((0.02f, 0.05f, 0.02f, 0.05f), Update(focus, 0.5f));
	}
}
