using System;
using EvidenceCenter.Acquisition;
using Xunit;

namespace EvidenceCenter.Tests.Disk
{
    /// <summary>Copy speed shown on the progress page.</summary>
    public class SpeedometerTests
    {
        [Fact]
        public void KeepsTheLastSamplesAndIgnoresOnesCloserThanTheTimeout()
        {
            var start = DateTime.Now.AddSeconds(2);
            var speedometer = new Speedometer(2, TimeSpan.FromSeconds(1));
            Assert.Equal(0, speedometer.AverageSpeed);

            Assert.True(speedometer.CommitRecord(1000, start));
            Assert.False(speedometer.CommitRecord(5000, start.AddMilliseconds(500)));
            Assert.True(speedometer.CommitRecord(3000, start.AddSeconds(1)));
            Assert.True(speedometer.CommitRecord(9000, start.AddSeconds(3)));

            // The first sample (taken against the creation time) has dropped out of the two kept.
            Assert.Equal(3000, speedometer.LastSpeed);
            Assert.Equal((2000 + 3000) / 2.0, speedometer.AverageSpeed);
        }
    }
}
