/*
 * Checks ball wall bounces, ball collisions and stored best times. Each ball test builds balls
 * through the Ball helper and reads the TranslateTransform position after move or doCollide. The
 * score test writes scores.xml itself, calls Globals.WritePotentialHighScore twice and reads the
 * entries back in order.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using Xunit;

namespace ShootNumbers.Tests
{
    /// <summary>The rules that the rounds and the win screen rest on.</summary>
    public class RuleTests
    {
        /// <summary>A ball placed at (x, y), which its constructor already moves one step.</summary>
        private static (SilverlightBall Ball, TranslateTransform At) Ball(int x, int y, int vx, int vy)
        {
            // The transform is set before construction, so the helper can return the instance
            // whose position the tests read.
            var item = new GlassBall { RenderTransform = new TranslateTransform() };
            return (new SilverlightBall(item, x, y, vx, vy), (TranslateTransform)item.RenderTransform);
        }

        [Fact]
        public void Ball_FlipsAtEachWallOnlyWhenHeadingOut()
        {
            // The constructor's step carries each ball 3 past its wall, so only a flip in move
            // brings it back to exactly (x, y).
            foreach (var (x, y, vx, vy) in new[] { (0, 100, -3, 0), (560, 100, 3, 0), (100, 0, 0, -3), (100, 400, 0, 3) })
            {
                var (ball, at) = Ball(x, y, vx, vy);
                ball.move();
                Assert.Equal((x, y), ((int)at.X, (int)at.Y));
            }
            // Outside the left wall but already heading back: it goes on inwards.
            var (back, backAt) = Ball(-6, 100, 3, 0);
            // Built at -3 heading in, so move keeps vx 3 and lands on 0; a flip would give -6.
            back.move();
            Assert.Equal(0, backAt.X);
        }

        [Fact]
        public void Balls_ExchangeVelocityOnlyWhenTouchingAndApproaching()
        {
            var (left, leftAt) = Ball(0, 100, 2, 0);
            var (right, rightAt) = Ball(80, 100, -2, 0);
            // After construction the balls are at 2 and 78 and closing; the exchanged velocities
            // make the next moves return them to 0 and 80.
            Assert.True(left.doCollide(right));
            left.move();
            right.move();
            Assert.Equal((0.0, 80.0), (leftAt.X, rightAt.X));

            var (away, _) = Ball(0, 200, -2, 0);
            var (other, _) = Ball(80, 200, 2, 0);
            // Same spacing, but moving apart.
            Assert.False(away.doCollide(other));
            var (far, _) = Ball(0, 300, 2, 0);
            var (farOther, _) = Ball(90, 300, -2, 0);
            // Approaching, yet 86 apart after construction.
            Assert.False(far.doCollide(farOther));
        }

        [Fact]
        public void StoredTime_ChangesEveryMatchAndAppendsAMissingOne()
        {
            PlayTests.DeleteScores();
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var stream = store.OpenFile("scores.xml", System.IO.FileMode.Create))
                new XElement("SCORES",
                    new XElement("SCORE", new XAttribute("LEVEL", 2), new XAttribute("DIFFICALTY", "EASY"), new XAttribute("TIME", 9)),
                    new XElement("SCORE", new XAttribute("LEVEL", 2), new XAttribute("DIFFICALTY", "EASY"), new XAttribute("TIME", 8))).Save(stream);

            // Both level-2 EASY entries must become 5, and the missing HARD entry is appended.
            Globals.WritePotentialHighScore(2, "EASY", 5);
            Globals.WritePotentialHighScore(2, "HARD", 7);

            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var stream = store.OpenFile("scores.xml", System.IO.FileMode.Open))
            {
                var scores = XDocument.Load(stream).Root.Elements("SCORE").Select(s => (string)s.Attribute("DIFFICALTY") + s.Attribute("TIME").Value);
                Assert.Equal(new[] { "EASY5", "EASY5", "HARD7" }, scores);
            }
        }
    }
}
