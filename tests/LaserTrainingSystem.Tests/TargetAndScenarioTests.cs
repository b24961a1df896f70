/*
 * Checks how each target shape moves through NoHit, Hit and HitAndDestroyed as its strength runs
 * out, and that a scenario with a background image and targets survives a save to file and a load.
 * Both tests build their shapes with Targets, so the shapes compared after loading are fresh
 * objects with the same definition. The class is in the LtsParameters collection, so xUnit never
 * runs it at the same time as other classes in that collection. This matters because the crypto
 * key it sets is static.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AlraDor.Security;
using Xunit;

namespace LaserTrainingSystem.Tests
{
    /// <summary>
    /// Hit and destroy rules of the target shapes, and a scenario file with targets.
    /// </summary>
    [Collection("LtsParameters")]
    public class TargetAndScenarioTests : LtsTestFolder
    {
        /// <summary>
        /// Builds new shapes on every call, so one test's hits and strength changes never reach
        /// another list. Indices 0, 1 and 2 match the inside and outside points in the hit test.
        /// </summary>
        private static List<LtsCustomTarget> Targets()
        {
            return new List<LtsCustomTarget>
            {
                new LtsRectangleTarget(100, 100, 50, 40),
                new LtsCircleTarget(400, 300, 30),
                new LtsPolygonTarget(new List<Point> { new Point(600, 100), new Point(700, 100), new Point(650, 200) })
            };
        }

        [Fact]
        public void ATarget_IsHitUntilItsStrengthIsUsedUp_ThenIgnoresShots()
        {
            // One point per shape, just inside its edge. (149,139) is the last pixel of the 50x40
            // rectangle at (100,100). (430,300) is on the rim of the radius-30 circle at
            // (400,300). (650,150) lies inside the triangle.
            var inside = new[] { new Point(149, 139), new Point(430, 300), new Point(650, 150) };
            // Matching misses: x 150 is one past the rectangle's right side, and (431,300) is one
            // pixel beyond the circle. At y 190 the triangle's left edge runs at x 645, so x 610
            // is outside.
            var outside = new[] { new Point(150, 120), new Point(431, 300), new Point(610, 190) };
            List<LtsCustomTarget> targets = Targets();
            for (int i = 0; i < targets.Count; i++)
            {
                LtsCustomTarget tg = targets[i];
                // With strength 2, the expected sequence is: the miss, a Hit, a HitAndDestroyed
                // that uses up the strength, then NoHit on the destroyed target.
                tg.Strength = 2;
                var results = new List<TargetHitStatusEnum>();
                foreach (Point shot in new[] { outside[i], inside[i], inside[i], inside[i] })
                {
                    tg.CheckHit(shot, out TargetHitStatusEnum status);
                    results.Add(status);
                }

                Assert.Equal(new[] { TargetHitStatusEnum.NoHit, TargetHitStatusEnum.Hit, TargetHitStatusEnum.HitAndDestroyed, TargetHitStatusEnum.NoHit }, results.ToArray());
                Assert.True(tg.Destroyed);
                // After ResetTarget, the next inside shot must again be a plain Hit.
                tg.ResetTarget();
                Assert.True(tg.CheckHit(inside[i], out TargetHitStatusEnum again) && again == TargetHitStatusEnum.Hit);
            }
        }

        [Fact]
        public void AScenarioWithTargets_IsSavedEncrypted_AndLoadedBack()
        {
            // The static key must be set before SaveScenario and stay unchanged through
            // LoadScenario.
            HiSecurity.SetCryptoKey("0123456789abcdef0123456789ABCDEF");
            string image = Path.Combine(Folder, "range.png");
            using (var bmp = new Bitmap(160, 90))
            {
                bmp.Save(image, ImageFormat.Png);
            }
            var scenario = new LtsScenario { Name = "Indoor range" };
            scenario.AddImage(image);
            Targets().ForEach(tg => scenario.AddOrUpdateTarget(tg));
            string file = Path.Combine(Folder, "range.hss");
            scenario.SaveScenario(file);
            scenario.Close();

            var loaded = new LtsScenario();
            loaded.LoadScenario(file);

            // The name must not appear as readable text in the saved file.
            Assert.DoesNotContain("Indoor range", File.ReadAllText(file));
            Assert.Equal("Indoor range", loaded.Name);
            Assert.Equal(new Size(160, 90), loaded.BackgroundImageRaw.Size);
            // Targets are compared by their TargetString output, so the same strings in the same
            // order count as the same targets.
            Assert.Equal(Targets().Select(t => t.TargetString()), loaded.ScenarioTargets.Select(t => t.TargetString()));

            loaded.CustomDrillType = CustomDrillTypeEnum.PrecisionTargets;
            loaded.ClearTargets();
            for (int i = 0; i < 100; i++)
            {
                loaded.AddOrUpdateTarget(new LtsPrecisionTarget(new[] { (byte)i }, new Point(i, 10)));
            }
            loaded.SaveScenario(file);
            loaded.Close();
            var precision = new LtsScenario();
            precision.LoadScenario(file);
            Assert.Equal(100, precision.ScenarioTargets.Count);
            // Byte 99 at index 99 shows that all 100 targets come back in the order they were
            // added, replacing the three shapes saved earlier.
            Assert.Equal(new byte[] { 99 }, ((LtsPrecisionTarget)precision.ScenarioTargets[99]).TargetImage);
            precision.Close();
        }
    }
}
