using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace GarneNix.Tests.Controls
{
    // The copy speed graph (SpeedGraphs.CopySpeedGraph): the first report of a transfer is a
    // sample at speed 0, later reports measure the new bytes over the time since the last sample,
    // a report with no new bytes drops the last sample's speed to 0, and the bytes copied never
    // read above the total.
    public class CopySpeedGraphTests
    {
        private static object Call(SpeedGraphs.CopySpeedGraph graph, string method)
        {
            return typeof(SpeedGraphs.CopySpeedGraph).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graph, null);
        }

        private static T Field<T>(SpeedGraphs.CopySpeedGraph graph, string name)
        {
            return (T)typeof(SpeedGraphs.CopySpeedGraph).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(graph);
        }

        private static int SampleCount(SpeedGraphs.CopySpeedGraph graph)
        {
            return ((System.Collections.ICollection)Field<object>(graph, "speedSamples")).Count;
        }

        // Waits (without sleeping) until the graph's timer has run at least a millisecond, so the
        // next report has a time span to measure over.
        private static void UntilTimerAdvances(SpeedGraphs.CopySpeedGraph graph)
        {
            pI31.fI3k timer = Field<pI31.fI3k>(graph, "transferTimer");
            Stopwatch limit = Stopwatch.StartNew();
            while (timer.UIil() < 2 && limit.ElapsedMilliseconds < 5000)
            {
            }
        }

        [Fact]
        public void FirstReportIsSpeedZero_BytesCopiedClampedToTotal_ClearStartsAgain()
        {
            using (var graph = new SpeedGraphs.CopySpeedGraph())
            {
                graph.SetLabelText("a");
                graph.UpdateProgress(150m, 100m);
                Assert.Equal(1, SampleCount(graph));
                Assert.Equal(0m, (decimal)Call(graph, "GetCurrentSpeed"));
                Assert.Equal(100m, (decimal)Call(graph, "GetBytesCopied"));
                // An empty text keeps the caption; a non-empty one replaces it.
                Assert.Equal("a", Field<string>(graph, "labelText"));
                graph.UpdateProgress(150m, 100m, "b");
                Assert.Equal("b", Field<string>(graph, "labelText"));

                graph.Clear();
                Assert.Equal(0, SampleCount(graph));
                Assert.False(Field<pI31.fI3k>(graph, "transferTimer").IsRunning);
                graph.UpdateProgress(10m, 100m);
                Assert.Equal(1, SampleCount(graph));
                Assert.Equal(0m, (decimal)Call(graph, "GetCurrentSpeed"));
            }
        }

        [Fact]
        public void NewBytesAddASampleWithTheirSpeed_NoNewBytesDropTheLastSampleToZero()
        {
            using (var graph = new SpeedGraphs.CopySpeedGraph())
            {
                graph.UpdateProgress(0m, 1000000m);
                UntilTimerAdvances(graph);
                graph.UpdateProgress(500000m, 1000000m);
                Assert.Equal(2, SampleCount(graph));
                decimal speed = (decimal)Call(graph, "GetCurrentSpeed");
                Assert.True(speed > 0m);
                Assert.Equal(speed, Field<decimal>(graph, "maxSpeed"));

                UntilTimerAdvances(graph);
                graph.UpdateProgress(500000m, 1000000m);
                Assert.Equal(2, SampleCount(graph));
                Assert.Equal(0m, (decimal)Call(graph, "GetCurrentSpeed"));
                // The peak stays for scaling the curve.
                Assert.Equal(speed, Field<decimal>(graph, "maxSpeed"));
            }
        }
    }
}
