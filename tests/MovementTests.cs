/*
 * Checks how head pose, axes and gaze move the player and camera, then times the reticle fade and
 * the held flashlight's lag. The three walking modes, by gaze marker, by controller axes and by
 * the flat Vertical axis, are each expected to cover 3 to 4 units in about a second and to play
 * footsteps only while moving.
 */
using Xunit;

// Looking, the three ways of walking, the reticle, and the held flashlight following
public class MovementTests : GameTest
{
	[Fact]
	public void HeadPoseTurnsPlayerAndPitchesCamera()
	{
		// The player takes only the yaw; the camera takes both the yaw and the 30 degree pitch.
		Run("send PlayButton Play", "head 90 30", "wait 0.1");
		Assert.Equal(90, Angles("Player").y, 1);
		Assert.Equal(0, Angles("Player").x, 1);
		Assert.Equal(30, Angles("Camera").x, 2);
		Assert.Equal(90, Angles("Camera").y, 2);
		Assert.Equal(0, Angles("Camera").z, 2);
	}

	[Fact]
	public void AxesTurnHeadAndTiltCameraWithoutTracking()
	{
		Run("toggle VRModeToggle", "send PlayButton Play", "axis Horizontal2 1", "wait 1");
		Assert.Equal(90, Angles("Head").y, 0);
		// Vertical2 at 1 for half a second leaves a camera pitch of 315, that is minus 45, while
		// Head keeps its yaw.
		Run("axis Horizontal2 0", "axis Vertical2 1", "wait 0.5");
		Assert.Equal(90, Angles("Head").y, 0);
		Assert.Equal(315, Angles("Camera").x, 0);
	}

	[Fact]
	public void GazingAtWalkMarkerWalksAlongViewAtFixedHeight()
	{
		// Walking along a view pitched 40 degrees still keeps y at 3.2 and z at 0.
		Run("send PlayButton Play", "wait 0.1", "head 90 40", "send Walker Activaterecticle", "wait 0.5");
		Assert.True(Get<VRPlayer>("Player").walk);
		Run("wait 1");
		Assert.InRange(Position("Player").x, 3, 4);
		Assert.Equal(3.2, Position("Player").y, 3);
		Assert.Equal(0, Position("Player").z, 3);
		Assert.True(Sound("Player").isPlaying);
		Run("send Walker Deactivatereticle", "wait 0.1");
		float stopped = Position("Player").x;
		Run("wait 1");
		Assert.Equal(stopped, Position("Player").x);
		Assert.False(Sound("Player").isPlaying);
	}

	[Fact]
	public void WallBlocksGazeWalking()
	{
		Run("send PlayButton Play", "wait 0.1");
		// Head.wall is set directly to block gaze walking.
		Get<Head>("Head").wall = true;
		Run("send Walker Activaterecticle", "wait 1");
		Assert.Equal(0, Position("Player").z, 3);
		Assert.False(Sound("Player").isPlaying);
	}

	[Fact]
	public void ControllerMovesPlayerAlongItsFacing()
	{
		Run("toggle BTControlToggle", "send PlayButton Play", "head 90 0", "axis BTVertical 1", "wait 1.1");
		Assert.InRange(Position("Player").x, 2.8, 3.8);
		Assert.InRange(Position("Player").z, -0.1, 0.1);
		Assert.True(Sound("Player").isPlaying);
		Run("axis BTVertical 0", "wait 0.1");
		Assert.False(Sound("Player").isPlaying);
	}

	[Fact]
	public void OppositeDiagonalKeepsFootsteps()
	{
		// Opposite-signed controller axes still count as moving, so footsteps play.
		Run("toggle BTControlToggle", "send PlayButton Play", "axis BTHorizontal 0.5", "axis BTVertical -0.5", "wait 0.5");
		Assert.True(Sound("Player").isPlaying);
		Assert.True(Position("Player").x > 0.5 && Position("Player").z < -0.5);
	}

	[Fact]
	public void FlatModeWalksAlongHeadFacing()
	{
		Run("toggle VRModeToggle", "send PlayButton Play", "axis Horizontal2 1", "wait 1", "axis Horizontal2 0", "axis Vertical 1", "wait 1.1");
		Assert.InRange(Position("Player").x, 2.8, 3.8);
		Assert.Equal(0, Position("Player").z, 1);
		Assert.True(Sound("Player").isPlaying);
		Run("axis Vertical 0", "wait 0.1");
		Assert.False(Sound("Player").isPlaying);
	}

	[Fact]
	public void ReticleFadesUpToActionAndDownFourTimesFaster()
	{
		Reticle reticle = Get<Reticle>("Reticle");
		Run("send PlayButton Play", "wait 0.1", "send Walker Activaterecticle", "wait 0.1");
		// Alpha rises about 3 per second, reaching 0.3 after 0.1 seconds, and is full with action
		// set by 0.6 seconds; after release one 0.0333 second step drops it by 0.4, about 12 per
		// second.
		Assert.Equal(0.3, reticle.ren.material.color.a, 3);
		Assert.False(reticle.action);
		Run("wait 0.5");
		Assert.Equal(1, reticle.ren.material.color.a, 3);
		Assert.True(reticle.action);
		Run("send Walker Deactivatereticle");
		Assert.False(reticle.action);
		Run("wait 0.0333");
		Assert.Equal(0.6, reticle.ren.material.color.a, 3);
	}

	[Fact]
	public void HeldFlashlightFollowsPlayerAndLagsCamera()
	{
		// One frame in, the flashlight already shares the player's x but its yaw is still between
		// 1 and 89; after 2 seconds it reaches 90.
		Run("send PlayButton Play", "send FlashlightGround Activaterecticle", "wait 1.5", "head 90 0", "axis BTVertical 1", "toggle BTControlToggle", "wait 0.0167");
		Assert.Equal(Position("Player").x, Position("Flashlight").x);
		Assert.InRange(Angles("Flashlight").y, 1, 89);
		Run("wait 2");
		Assert.Equal(Position("Player").x, Position("Flashlight").x);
		Assert.Equal(90, Angles("Flashlight").y, 0);
	}
}
