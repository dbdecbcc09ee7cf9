/*
 * One Update from height 10 toward 0 leaves the height at 10, because the starting velocity is
 * zero, then sets velocity to -0.25.
 */
using Xunit;

namespace Lorvetor.Tests
{
	public class SpringTests
	{
		[Fact]
		public void AStepMovesByTheOldVelocityThenPullsTowardTheTarget()
		{
			Spring spring = new Spring(10);
			spring.TargetHeight = 0;
			spring.Update();
			Assert.Equal(10f, spring.Height);
			Assert.Equal(-0.25f, spring.Velocity, 5);
		}
	}
}
