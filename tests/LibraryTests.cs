/*
 * Exercises bundled libraries: the tween sample scene and its buttons, keyframe tangent-mode
 * packing and linear tangent updates, a lerp-driven bob coroutine stepped frame by frame, and
 * Spine importer lookups by slot and attachment name.
 */
using System.Collections.Generic;
using CurveExtended;
using UnityEngine;
using UnitySampleAssets.Utility;
using UnitySpineImporter;
using Xunit;

public class LibraryTests : GameTest
{
	[Fact]
	public void TheSamplesMoveAndRotateBackAndForthAndTheirButtonsWork()
	{
		Run("scene 1", "wait 1.05");
		// At 1.05 seconds the move sample is near x 2 and the rotate sample has turned. A second
		// later it is back near 0.
		Assert.Equal(2f, Find("MoveSample").transform.position.x, 1);
		Assert.True(Find("RotateSample").transform.eulerAngles.x > 0);
		Run("wait 1");
		Assert.Equal(0f, Find("MoveSample").transform.position.x, 1);
		Assert.Equal("Tween Samples", Text("Text Package Title"));
		Assert.Contains("[http://itween.pixelplacement.com]", Host.GuiLabels);
		Run("click http://itween.pixelplacement.com", "click BtnPackage OnButton_AssetName");
		// The link and package buttons write OpenURL lines to the test output.
		Assert.Contains("OpenURL http://itween.pixelplacement.com\nOpenURL www.unity3d.com", output.ToString());
		GameObject before = Find("MoveSample");
		Run("click BtnReset");
		// A destroyed Unity object converts to false, so the reset reloaded scene 1 and built a
		// new MoveSample at the start position.
		Assert.False(before);
		Assert.Equal(1, Host.Scene);
		Assert.Equal(0f, Find("MoveSample").transform.position.x, 1);
	}

	[Fact]
	public void KeyframeModesArePackedAndLinearAndSmoothTangentsFollowTheNeighbours()
	{
		Keyframe key = KeyframeUtil.GetNew(0, 0, TangentMode.Smooth, TangentMode.Linear);
		Assert.Equal(TangentMode.Smooth, KeyframeUtil.GetKeyTangentMode(key, 0));
		Assert.Equal(TangentMode.Linear, KeyframeUtil.GetKeyTangentMode(key, 1));
		// Different in and out modes on one key mark it broken.
		Assert.True(KeyframeUtil.isKeyBroken(key));
		// Stepped gives an infinite out tangent.
		Assert.Equal(float.PositiveInfinity, KeyframeUtil.GetNew(0, 0, TangentMode.Stepped).outTangent);

		var curve = new AnimationCurve(KeyframeUtil.GetNew(0, 0, TangentMode.Linear), KeyframeUtil.GetNew(1, 2, TangentMode.Smooth), KeyframeUtil.GetNew(2, 6, TangentMode.Linear));
		curve.UpdateAllLinearTangents();
		// Tangents follow neighbour slopes. (2-0)/1 gives 2 out of the first key, and the smooth
		// middle key takes the mean of 2 and (6-2)/1 = 4, which is 3. The last key has in 4 and
		// out 0.
		Assert.Equal(2f, curve[0].outTangent);
		Assert.Equal(3f, curve[1].inTangent);
		Assert.Equal(4f, curve[2].inTangent);
		Assert.Equal(0f, curve[2].outTangent);
	}

	[Fact]
	public void TheBobRisesToItsAmountAndComesBackToZero()
	{
		var bob = new LerpControlledBob { BobDuration = 0.5f, BobAmount = 0.2f };
		new GameObject("Bob").AddComponent<Tree>().StartCoroutine(bob.DoBobCycle());
		// Six 0.1-second frames bring the offset to BobAmount 0.2. Four more leave 0.04, and one
		// further frame returns it to 0.
		for (int i = 0; i < 6; i++) Host.Frame(0.1f);
		Assert.Equal(0.2f, bob.Offset(), 3);
		for (int i = 0; i < 4; i++) Host.Frame(0.1f);
		Assert.Equal(0.04f, bob.Offset(), 3);
		Host.Frame(0.1f);
		Assert.Equal(0f, bob.Offset());
	}

	[Fact]
	public void SpineLookupsFindByNameAndMissNamesAsTheySay()
	{
		var hat = new GameObject("hat");
		var bySlot = new AttachmentGOByNameBySlot();
		bySlot.add("head", "hat", hat);
		bySlot.add("head", "band", new GameObject("band"));
		Assert.Same(hat, bySlot.tryGetValue("head", "hat"));
		Assert.Null(bySlot.tryGetValue("head", "cap"));
		// Lookup misses by attachment name or by slot return null.
		Assert.Null(bySlot.tryGetValue("foot", "hat"));

		var slot = new SkinSlot { attachments = new[] { new SkinSlotAttachment { name = "hat" } } };
		Assert.True(slot.containsAttachment("hat"));
		Assert.Same(slot.attachments[0], slot["hat"]);
		// The indexer throws KeyNotFoundException for an unknown name, unlike containsAttachment.
		Assert.Throws<KeyNotFoundException>(() => slot["cap"]);

		SpriteRenderer eye = new GameObject("eye").AddComponent<SpriteRenderer>();
		var go = new SkinSlotGO { innerSprites = new[] { eye } };
		// spriteByName is keyed by each renderer's game object name.
		Assert.Same(eye, go.spriteByName["eye"]);
	}
}
