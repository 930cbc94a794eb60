using System;

namespace SpeedGraphs;

public partial class CopySpeedGraph
{
	/// <summary>
	/// Takes one progress report of the transfer. The first report after construction or Clear
	/// starts the timer and adds a sample with speed 0 (no time has passed to measure over). Each
	/// later report measures the bytes added since the last sample over the time since that sample
	/// and restarts the timer. A report with no new bytes sets the last sample's speed (its
	/// BytesCopied stays), so a stalled copy drops to 0 at the same column. A report in the same
	/// millisecond as the last sample adds nothing and leaves the timer running, so the next report
	/// measures the whole span. A non-empty text replaces the caption; an empty one keeps it. Any
	/// exception is reported rather than thrown.
	/// </summary>
	public void UpdateProgress(decimal bytesCopied, decimal bytesTotal, string text)
	{
		try
		{
			if (text.Length > 0)
			{
				labelText = text;
			}
			totalBytes = bytesTotal;
			if (!transferTimer.IsRunning)
			{
				transferTimer.StartWithReset();
				speedSamples.Add(new SpeedSample(0m, bytesCopied));
				Invalidate();
				return;
			}
			decimal seconds = transferTimer.eIin();
			if (seconds == 0m)
			{
				return;
			}
			decimal lastBytesCopied = GetBytesCopied();
			decimal speed = ((bytesCopied > lastBytesCopied) ? (bytesCopied - lastBytesCopied) : 0m) / seconds;
			if (bytesCopied <= speedSamples[speedSamples.Count - 1].BytesCopied)
			{
				speedSamples[speedSamples.Count - 1].Speed = speed;
			}
			else
			{
				speedSamples.Add(new SpeedSample(speed, bytesCopied));
			}
			if (speed > maxSpeed)
			{
				maxSpeed = speed;
			}
			transferTimer.StartWithReset();
			Invalidate();
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
		}
	}
}
