/*
 * A Windows Forms panel that plots transfer speed against bytes copied as a filled area graph.
 * Samples sit in a list in arrival order; OnPaint maps each sample's BytesCopied to an x offset
 * scaled by totalBytes and its Speed to a y offset scaled by maxSpeed. It then fills the resulting
 * polygon, draws a line at the latest speed, and prints the label and the latest speed per second
 * above that line. Clear resets the totals, the maximum, the samples and the stopwatch, then
 * requests a repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static ElvoRio.BFPublicEnums;
using ThemedPanel = IjfX.xjfd;
using PaintEventArgsExtra = Rendering.xIIa;
using BLEND_MODE = XIlm.RIly.LEms;
using TEXT_RENDERING_HINT = XIlm.RIly.NEmB;

namespace SpeedGraphs;

public partial class CopySpeedGraph : ThemedPanel
{
	private string labelText;

	private readonly List<SpeedSample> speedSamples;

	private decimal totalBytes;

	private decimal maxSpeed;

	private readonly BFStopwatch transferTimer;

	/// <summary>
	/// Each of these properties is hidden from the designer, data binding and IntelliSense, and
	/// passes straight through to a base member.
	/// </summary>
	[ReadOnly(true)]
	[Bindable(false)]
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Font FontValue => base.Font;

	[ReadOnly(true)]
	[Bindable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public Font FontOverride
	{
		set
		{
			base.FontOVERRIDE = value;
		}
	}

	[ReadOnly(true)]
	[Bindable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	[DefaultValue(false)]
	public bool DoubleBufferedValue => base.DoubleBuffered;

	[Browsable(false)]
	[ReadOnly(true)]
	[Bindable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Padding PaddingValue => base.Padding;

	[ReadOnly(true)]
	[Browsable(false)]
	[Bindable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Padding PaddingOverride
	{
		get
		{
			return base.Padding;
		}
		set
		{
			base.OwnPadding = value;
		}
	}

	[Browsable(false)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Padding MarginValue => base.Margin;

	[Bindable(false)]
	[ReadOnly(true)]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Padding MarginOverride
	{
		get
		{
			return base.Margin;
		}
		set
		{
			base.OwnMargin = value;
		}
	}

	[Bindable(false)]
	[ReadOnly(true)]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Image BackgroundImageValue => base.BackgroundImage;

	[Browsable(false)]
	[Bindable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ReadOnly(true)]
	public ImageLayout BackgroundImageLayoutValue => base.BackgroundImageLayout;

	[Browsable(false)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public Image BackgroundImageOverride
	{
		get
		{
			return base.BackgroundImage;
		}
		set
		{
			base.BackgroundImageOVERRIDE = value;
		}
	}

	[ReadOnly(true)]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Bindable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public ImageLayout BackgroundImageLayoutOverride
	{
		get
		{
			return base.BackgroundImageLayout;
		}
		set
		{
			base.BackgroundImageLayoutOVERRIDE = value;
		}
	}

	/// <summary>
	/// Layout is reset last so the margin and padding start empty.
	/// </summary>
	public CopySpeedGraph()
	{
		transferTimer = new BFStopwatch(false, "");
		speedSamples = new List<SpeedSample>();
		labelText = "";
		InitialiseLayout();
	}

	/// <summary>
	/// Returns the newest sample's speed, or 0 when no samples exist.
	/// </summary>
	private decimal GetCurrentSpeed()
	{
		if (speedSamples.Count == 0)
		{
			return 0m;
		}
		return speedSamples[speedSamples.Count - 1].Speed;
	}

	/// <summary>
	/// Caps the newest byte count at totalBytes; for example 120 copied of 100 total returns 100.
	/// </summary>
	private decimal GetBytesCopied()
	{
		decimal result;
		if (speedSamples.Count == 0)
		{
			result = 0m;
		}
		else
		{
			decimal bytesCopied = speedSamples[speedSamples.Count - 1].BytesCopied;
			result = ((bytesCopied > totalBytes) ? totalBytes : bytesCopied);
		}
		return result;
	}

	/// <summary>
	/// Any exception is caught and passed to the logging call rather than rethrown.
	/// </summary>
	public void Clear()
	{
		try
		{
			totalBytes = 0m;
			maxSpeed = 0m;
			speedSamples.Clear();
			transferTimer.StopWithReset();
			Invalidate();
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
		}
	}

	public void SetLabelText(string text)
	{
		labelText = text;
	}

	/// <summary>
	/// Forwards to the three-argument overload with an empty string.
	/// </summary>
	public void UpdateProgress(decimal bytesCopied, decimal bytesTotal)
	{
		UpdateProgress(bytesCopied, bytesTotal, "");
	}

	protected override void OnPaint(PaintEventArgs eNOGRAPHICS)
	{
		try
		{
			PaintEventArgsExtra val = PaintEventArgsExtra.PIIt(eNOGRAPHICS);
			try
			{
				val.SetupGraphics(BLEND_MODE.LinesBlend, default(Color?));
				val.Clear(sjnU);
				Pen val2 = juY.xuc.nuX(true, false, false);
				try
				{
					// Grid lines are spaced a quarter of the graph height apart; the pen is
					// disposed in the finally block.
					int num = GetBaseHeight() / 4;
					for (int i = 0; i < num; i++)
					{
						val.DrawLine(val2, GetBaseRight(), GetBaseTop() + i * num + num, GetBaseRight() + GetBaseWidth(), GetBaseTop() + i * num + num, true);
					}
				}
				finally
				{
					((IDisposable)val2)?.Dispose();
				}
				OnPaintDrawWatermark(val);
				// The graph is drawn only once there are more than two samples.
				if (speedSamples.Count > 2)
				{
					val.SetupGraphics(BLEND_MODE.ImagesBlend, default(Color?));
					SpeedSample lastSample = null;
					List<Point> points = new List<Point>();
					// The polygon starts at the bottom-left corner and rises to the first sample's
					// speed at the left edge, so the loop below skips the first sample.
					points.Add(new Point(GetBaseRight(), GetBaseTop() + GetBaseHeight()));
					points.Add(new Point(GetBaseRight(), GetBaseTop() + GetBaseHeight() - CalculateBytesYPos(speedSamples[0].Speed)));
					foreach (SpeedSample item in speedSamples)
					{
						if (lastSample == null)
						{
							lastSample = new SpeedSample(item.Speed, item.BytesCopied);
							continue;
						}
						int x = GetBaseRight() + CalculateBytesXPos(item.BytesCopied);
						// When two samples round to the same pixel column, the earlier point is
						// replaced. For example, with width 200 and total 1000, 500 and 502 bytes
						// both map to x 100.
						if (points[points.Count - 1].X == x)
						{
							points.RemoveAt(points.Count - 1);
						}
						points.Add(new Point(x, GetBaseTop() + GetBaseHeight() - CalculateBytesYPos(item.Speed)));
						lastSample = item;
					}
					if (lastSample != null)
					{
						// These two points close the polygon down to the baseline at the last x
						// and back to the origin.
						points.Add(new Point(GetBaseRight() + CalculateBytesXPos(lastSample.BytesCopied), GetBaseTop() + GetBaseHeight()));
						points.Add(new Point(GetBaseRight(), GetBaseTop() + GetBaseHeight()));
						FillGraphArea(val, points);
						Pen val4 = juY.xuc.nuX(true, false, false);
						try
						{
							// Horizontal marker at the latest speed, drawn one pixel lower.
							val.DrawLine(val4, GetBaseRight(), GetBaseTop() + GetBaseHeight() - CalculateBytesYPos(lastSample.Speed) + 1, GetBaseRight() + GetBaseWidth(), GetBaseTop() + GetBaseHeight() - CalculateBytesYPos(lastSample.Speed) + 1, true);
						}
						finally
						{
							((IDisposable)val4)?.Dispose();
						}
						// Text is anchored to the bottom of a rectangle that ends at the speed
						// line, so it sits just above that line.
						StringFormat val3 = new StringFormat(StringFormatFlags.NoWrap);
						val3.Alignment = StringAlignment.Near;
						val3.LineAlignment = StringAlignment.Far;
						val3.Trimming = StringTrimming.None;
						if (labelText.Length > 0)
						{
							// Label is drawn bottom-left, inset 4 pixels from the right and
							// bottom.
							val.DrawString(labelText, FontValue, BFColourControlsController.BFThemeForeColour(true, false, false), (Color?)null, new Rectangle(GetBaseRight(), GetBaseTop(), GetBaseWidth() - 4, GetBaseHeight() - CalculateBytesYPos(lastSample.Speed) - 4), iy6.vyY.hyd(val3), TEXT_RENDERING_HINT.Default, false, true);
						}
						// The same format, now far-aligned, puts the current speed at the
						// bottom-right.
						val3.Alignment = StringAlignment.Far;
						val.DrawString(Wma.tme.ukO(GetCurrentSpeed()) + "/s", FontValue, BFColourControlsController.BFThemeForeColour(true, false, false), (Color?)null, new Rectangle(GetBaseRight(), GetBaseTop(), GetBaseWidth() - 1, GetBaseHeight() - CalculateBytesYPos(lastSample.Speed)), iy6.vyY.hyd(val3), TEXT_RENDERING_HINT.Default, false, true);
					}
				}
				DrawBorder(val);
			}
			finally
			{
				((IDisposable)val)?.Dispose();
			}
		}
		catch (Exception ex)
		{
			dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
		}
	}

	/// <summary>
	/// Maps a byte count to an x offset. Math.Round on decimal rounds halves to even, so 0.5
	/// becomes 0 and 2.5 becomes 2. For example, width 200, total 1000 and 250 bytes give 50.
	/// </summary>
	private int CalculateBytesXPos(decimal a)
	{
		if (totalBytes == 0m)
		{
			return 0;
		}
		return (int)Math.Round((decimal)GetBaseWidth() * (a / totalBytes), 0);
	}

	/// <summary>
	/// Maps a speed to a y offset above the baseline. For example, height 80, maxSpeed 40 and speed
	/// 10 give 20. A zero maxSpeed flattens every point to the baseline.
	/// </summary>
	private int CalculateBytesYPos(decimal a)
	{
		if (maxSpeed == 0m)
		{
			return 0;
		}
		return (int)Math.Round((decimal)GetBaseHeight() * (a / maxSpeed), 0);
	}

	/// <summary>
	/// Clears the margin and padding through the base's own setters.
	/// </summary>
	private void InitialiseLayout()
	{
		base.OwnMargin = Padding.Empty;
		base.OwnPadding = Padding.Empty;
	}

	/// <summary>
	/// One reading: Speed can be changed after creation, while BytesCopied is fixed.
	/// </summary>
	private class SpeedSample
	{
		internal decimal Speed;

		internal readonly decimal BytesCopied;

		public SpeedSample(decimal speed, decimal bytesCopied)
		{
			Speed = speed;
			BytesCopied = bytesCopied;
		}

		public override string ToString()
		{
			return BytesCopied.ToString("") + "" + Speed.ToString("");
		}
	}
}
