/*
 * Draws a vertical color legend: a gradient bar built from sorted key-to-color entries, with a
 * tick scale and labels to its right. UpdateMapping swaps in new entries only when the mapping's
 * ValidationTime differs, clears the cached ticks and font measurement, and repaints. OnPaint
 * fills transparent when there are no entries or the end keys are equal, and fills solid for a
 * single entry. Otherwise the first paint after an update gets ticks from AxisCalculator and
 * shrinks the label font until it fits; later paints reuse these until the next mapping change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	class CColorMapLegend : Control
	{
		private ColorMappings mapping;
		private List<ColorMap> gradients;
		/// <summary>
		/// Set once ticks and label size have been worked out for the current mapping, so later
		/// paints skip that work.
		/// </summary>
		private bool bGradientsInitialized;
        /// <summary>
        /// Result of AxisCalculator.CalculateTicks; when false the bar is drawn without a scale.
        /// </summary>
        private bool bTicksCalculated;
		private double tickPct;				/// distance between two ticks in PCT, negative if reverse
		int iStart;					/// Shift for pseudo-allign on 10 difference number, here no space allows
		private int textWidth;					// needed space for LabelText
		private int textHeight;					// needed space for LabelText

        private List<ScaleTick> ticks;
		private string uom ;

		public CColorMapLegend()
		{
			// If setup throws, the partly built control is disposed before the exception
			// propagates.
			try
			{
				// Set STYLE
				SetStyle(ControlStyles.UserPaint	//set to true if your code performs all the drawing
								 | ControlStyles.ResizeRedraw		
								 | ControlStyles.AllPaintingInWmPaint
								 | ControlStyles.OptimizedDoubleBuffer
								 , true);

				Width = 70;
				mapping = null;
				gradients = null;
				bGradientsInitialized = false;
                bTicksCalculated = false;
				textWidth = 0;
				textHeight = 0;
				scalefont = null;

				ticks = null;
				tickPct = 0;
				iStart = 0;

				uom = @"°C";
			}
			catch (System.Exception)
			{
				Dispose();
				throw;
			}

		}
		/// <summary>
		/// Owned by this control: replaced whenever labels are remeasured and disposed in Dispose.
		/// </summary>
		Font scalefont = null;
		public void UpdateMapping(ColorMappings colormapping)
		{
			// An equal ValidationTime means nothing is reset or repainted; the first call always
			// applies because mapping starts null.
			if (mapping == null || mapping.ValidationTime != colormapping.ValidationTime)
			{
				bGradientsInitialized = false;
                bTicksCalculated = false;
				gradients = null;
				ticks = null;
				mapping = colormapping;
				if (colormapping.Mappings != null)
				{
					// Sorting a copy leaves the caller's collection in its order; the paint code
					// treats the first and last entries as the smallest and largest keys.
					gradients = new List<ColorMap>(mapping.Mappings);
					gradients.Sort();
				}
				Invalidate();
				// Update after Invalidate paints right away instead of waiting for the message
				// loop.
				Update();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (gradients != null && gradients.Count > 0)
			{
				int count = gradients.Count;
				if (count == 1)	// solid color
				{
					SolidBrush solidBrush = new SolidBrush(Color.FromArgb(gradients[0].ColorCodeRgb));
					e.Graphics.FillRectangle(solidBrush, r);
					solidBrush.Dispose();
				}
				else
				{
					double minValue = gradients[0].Key;
					double maxValue = gradients[count - 1].Key;
					// Equal end keys give no range to spread the colors over, so only a
					// transparent fill is drawn.
					if (maxValue <= minValue)
					{
						e.Graphics.FillRectangle(TransparentBrush, r);
						return;
					}

					// key*alpha+beta equals (key-min)/(max-min); with min 20 and max 40, alpha is
					// 0.05, beta is -1 and key 30 gives 0.5.
					double alpha = 1 / (maxValue - minValue);
					double beta = minValue / (minValue - maxValue);
					Color[] colors = new Color[count];
					float[] positions = new float[count];

					if (!bGradientsInitialized)
					{
						// The assignment records whether ticks exist; on failure the bar is still
						// marked initialized, so no retry happens until the next mapping.
						if (bTicksCalculated = 
                            AxisCalculator.CalculateTicks(minValue, maxValue, uom, out ticks, out tickPct, out iStart))
						{
							if (scalefont != null)
							{
								scalefont.Dispose();
								scalefont = null;
							}

                            //set default font size
                            float fontheight = 14;
                            scalefont = new Font("Tahoma", fontheight);
                            //calculate max label width
                            int maxWidth = 0;
                            string maxWidthText = "";
                            foreach (ScaleTick t in ticks)
                            {
                                int width = (int) (e.Graphics.MeasureString(t.LabelText, scalefont).Width + 0.5);
                                if (width > maxWidth)
                                {
                                    maxWidth = width;
                                    maxWidthText = t.LabelText;
                                }
                            }
                            SizeF maxLabelSize = new SizeF();
                            maxLabelSize = e.Graphics.MeasureString(maxWidthText, scalefont);

                            // Labels start 30 pixels right of the bar's left edge, so they get
                            // client width minus 30, e.g. 40 pixels at the default width of 70.
                            int maxWidthLabel = r.Width - 30;
                            if ((int)(maxLabelSize.Width + 0.5) > maxWidthLabel)
                            {
                                // Steps down by 0.5 point until the widest label fits; 5 points is
                                // the floor, kept even if the label still does not fit.
                                while (fontheight > 5)
                                {
                                    fontheight -= (float)0.5;
                                    if (scalefont != null)
                                    {
                                        scalefont.Dispose();
                                    }
                                    scalefont = new Font("Tahoma", fontheight);
                                    maxLabelSize = e.Graphics.MeasureString(maxWidthText, scalefont);
                                    maxWidthLabel = r.Width - 30;
                                    if ((int)(maxLabelSize.Width + 0.5) <= maxWidthLabel) break;
                                }
                            }
                            textWidth = (int)(maxLabelSize.Width + 0.5);
                            textHeight = (int)(maxLabelSize.Height + 0.5);
						}
						bGradientsInitialized = true;
					}

					Rectangle rGradient = new Rectangle();
					rGradient.X = r.X;
					// textHeight is kept free above and below the bar so labels on the end ticks
					// stay inside the control.
					rGradient.Y = r.Y + textHeight;
					rGradient.Width = 20;
					rGradient.Height = r.Height - (textHeight * 2);

					for (int i = 0; i < count; ++i)
					{
						Color c = Color.FromArgb(gradients[i].ColorCodeRgb);
						// Filled in reverse: blend position 0 is the top, where the largest key goes.
						colors[count - 1 - i] = c;
						// With min 20 and max 40, key 40 lands at 0, key 20 at 1 and key 30 at
						// 0.5.
						positions[count - 1 - i] = 1 - (float)((gradients[i].Key * alpha) + beta);
					}

					LinearGradientBrush lgBrush = new LinearGradientBrush(rGradient, colors[count - 1], colors[0], LinearGradientMode.Vertical);
					ColorBlend cblnd = new ColorBlend();
					cblnd.Colors = colors;
					cblnd.Positions = positions;
					// These colors replace the two passed to the constructor; the end keys map to
					// positions 0 and 1.
					lgBrush.InterpolationColors = cblnd;
					e.Graphics.FillRectangle(lgBrush, rGradient);
					lgBrush.Dispose();
					e.Graphics.DrawRectangle(ScaleBorderPen, rGradient);

					//Draw scale (ticks & label)
					if( bTicksCalculated )
					{
						int tickGap = 0;
						int heightForCalc = rGradient.Height - 2;

						// places two sameValue ticks to far away to draw without empty line
						if (ticks.Count > 1)
						{
							// Pixel spacing between neighbouring ticks, made positive because
							// tickPct is negative for a reversed scale.
							int tickDistance = (int)Math.Abs(tickPct * heightForCalc);
							// With tickDistance 20 and textHeight 23, 23/16 rounds up to 2, so
							// every second tick is shown.
							tickGap = (int)Math.Ceiling(textHeight / (tickDistance * 0.8));
						}
						int position = rGradient.X + rGradient.Width;
						int tickNr = iStart;
						foreach (ScaleTick tick in ticks)
						{
							if (tickGap > 1)	// need "gaps between visible ticks"
							{
								// Counts down from iStart afresh on every paint, so each repaint
								// shows the same ticks.
								int nr = tickNr;
								tickNr--;
								tick.ShowTick = (nr % tickGap == 0);
							}
							else
								tick.ShowTick = true;

							if (tick.ShowTick)
							{
								int topY = rGradient.Y;
								int bottomY = rGradient.Y + rGradient.Height;
								tick.CalculatePosition(minValue, maxValue, bottomY, topY);

								int scaleHeight = r.Height;
								int labelHeight = textHeight;
								// The tick row is made relative to the bar top for CalcLabelPos,
								// then shifted back into control coordinates.
								int labelPos = AxisCalculator.CalcLabelPos(tick.Position - rGradient.Y, labelHeight, scaleHeight, true) + rGradient.Y;
								e.Graphics.DrawLine(TicksPen, position, tick.Position, position + 8, tick.Position);
								e.Graphics.DrawString(tick.LabelText, scalefont, LabelBrush, position + 10, labelPos);
							}
						}
					}
				}
			}
			else
				e.Graphics.FillRectangle(TransparentBrush, r);
		}


        /// <summary>
        /// Shared by all instances; Dispose releases only the per-instance font.
        /// </summary>
        static SolidBrush TransparentBrush = new SolidBrush(Color.FromArgb(0));
        static SolidBrush LabelBrush = new SolidBrush(Color.Wheat);
        static Pen ScaleBorderPen = new Pen(Color.Black, 3);
        static Pen TicksPen = new Pen(Color.Wheat, 3);

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (scalefont != null)
					{
						scalefont.Dispose();
						scalefont = null;
					}
				}
				finally
				{
					// In finally so the base control is disposed even if releasing the font
					// throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}


}
