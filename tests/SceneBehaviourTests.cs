/*
 * Checks per-frame scene behaviours: the FPS readout, the ball's shadow, camera follow and shake,
 * the crowd turning to its target, and Photon state sync between an owner and a remote copy. Time
 * is advanced by "wait" commands or by fixed Engine.Frame steps, so rates and positions can be
 * checked with exact numbers. Facing turns "looks at" into a number for the camera and crowd
 * checks.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneBehaviourTests : HostTest
{
	/// <summary>
	/// Dot product of the forward vector with the unit direction to the target: 1 means straight at
	/// it, and 0.95 allows about 18 degrees off.
	/// </summary>
	static float Facing(Transform from, Vector3 target) { return Vector3.Dot(from.forward, (target - from.position).normalized); }

	[Fact]
	public void HUDFPSShowsTheRateInItsThresholdColour()
	{
		GUIText text = GameObject.Find("HUDFPS").GetComponent<GUIText>();
		Run("wait 0.6");
		// The waited frames give 50 FPS, which is 1 / 0.02.
		Assert.Contains("[HUDFPS] 50.00 FPS", Screen);
		Assert.Equal(Color.green, text.material.color);
		// Twenty frames of 0.05 seconds make one second at 20 FPS, shown in yellow; six frames of
		// 0.2 seconds then give 5 FPS, shown in red.
		for (int i = 0; i < 20; i++)
			Engine.Frame(0.05f);
		Assert.Equal("20.00 FPS", text.text);
		Assert.Equal(Color.yellow, text.material.color);
		for (int i = 0; i < 6; i++)
			Engine.Frame(0.2f);
		Assert.Equal("5.00 FPS", text.text);
		Assert.Equal(Color.red, text.material.color);
	}

	[Fact]
	public void TheBallsShadowFollowsTheBall()
	{
		StartMatch("Arcade");
		Transform shadow = GameObject.Find("BallShadow").transform;
		Assert.Equal(Global.BALL.position, shadow.position);
		Run("swipe panelTouch 640 100 640 244", "wait 0.5");
		Assert.False(Global.BALL.rigidbody.isKinematic);
		// The shadow keeps the ball's exact position both before the shot and after the ball turns
		// non-kinematic.
		Assert.Equal(Global.BALL.position, shadow.position);
		NoScriptErrors();
	}

	[Fact]
	public void TheCameraFollowsTheShotAndShakesOnAPerfectBasket()
	{
		StartMatch("Arcade");
		Transform camera = MyCamera.instance.transform;
		Vector3 before = camera.position;
		string printed = Run("swipe panelTouch 640 100 640 244", "wait 1", "contact Net");
		Assert.NotEqual(before, camera.position);
		Assert.True(Facing(camera, Global.TARGET.position) > 0.95f);
		// A Net-only shot is a perfect basket and makes the handheld vibrate; a rebound shot
		// afterwards does not.
		Assert.Contains("Handheld: vibrate", printed);

		Run("contact Floor", "wait 2");
		Assert.DoesNotContain("Handheld: vibrate", Shot("Board", "Net", "Floor"));
	}

	[Fact]
	public void TheCrowdFacesItsTarget()
	{
		StartMatch("Arcade");
		Transform crowd = GameObject.Find("Crowd").transform;
		// A bound of 0.999 allows under 3 degrees, and the crowd turns to a moved target within
		// one 0.02-second step.
		Assert.True(Facing(crowd, Global.TARGET.position) > 0.999f);
		Global.TARGET.position = new Vector3(20f, 0f, 0f);
		Run("wait 0.02");
		Assert.True(Facing(crowd, Global.TARGET.position) > 0.999f);
	}

	[Fact]
	public void ARemoteCopyEasesTowardWhatTheOwnersStreamSends()
	{
		StartMatch("Arcade");
		NetworkPlayer owner = Object.FindObjectOfType<NetworkPlayer>();
		owner.rigidbody.velocity = new Vector3(1f, 2f, 3f);
		// OnPhotonSerializeView is not public, so reflection calls it with a writing stream for
		// the owner and a reading stream for the copy.
		MethodInfo serialize = typeof(NetworkPlayer).GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.NonPublic);
		PhotonStream sent = new PhotonStream(true, null);
		serialize.Invoke(owner, new object[] { sent, new PhotonMessageInfo() });

		PhotonView prefab = ((GameObject)Resources.Load("BasketballPlayer")).GetComponent<PhotonView>();
		// Owner id 2 makes the instantiated copy belong to someone else; the prefab is set back to
		// 0 straight away so later loads are unchanged.
		prefab.ownerId = 2;
		NetworkPlayer copy = ((GameObject)Object.Instantiate(prefab.gameObject)).GetComponent<NetworkPlayer>();
		prefab.ownerId = 0;
		serialize.Invoke(copy, new object[] { new PhotonStream(false, sent.ToArray()), new PhotonMessageInfo() });
		// The received velocity is applied at once, while position and rotation are eased and only
		// close in on the owner after a second.
		Assert.Equal(new Vector3(1f, 2f, 3f), copy.rigidbody.velocity);

		Run("wait 1");
		Assert.True(Vector3.Distance(owner.transform.position, copy.transform.position) < 0.2f);
		Assert.True(Quaternion.Dot(owner.transform.rotation, copy.transform.rotation) > 0.999f);
	}

	[Fact]
	public void TheOwnerMovesWithTheInputAxes()
	{
		StartMatch("Arcade");
		Transform player = Object.FindObjectOfType<NetworkPlayer>().transform;
		Vector3 before = player.position;
		Input.SetAxis("Vertical", 1f);
		Run("wait 1");
		// A full Vertical axis for one second moves the player 5 units along its forward vector.
		Assert.True(Vector3.Distance(before + player.forward * 5f, player.position) < 0.2f);
	}
}
