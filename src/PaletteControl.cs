/*
 * Draws a vertical, logarithmically scaled colour scale for a list of PaletteItem stops and lets
 * the user edit it with the mouse. Row y maps to the value exp(y/Height·ln MaxVal) and back
 * through CalcValue and CalcPos, so painting, hit-testing and dragging all share one scale.
 * MouseMove with no button down records which target is under the pointer (the Max bar or a stop),
 * and MouseDown arms a drag on that target. Further moves drag it, and MouseUp either raises
 * MaxChanged after a Max drag or opens a colour dialog after a click on a stop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Apple {
    public partial class PaletteControl : UserControl {

        /// <summary>
        /// Raised once on mouse-up after the Max bar has been dragged, not on each move.
        /// </summary>
        public event EventHandler<EventArgs> MaxChanged;

        /// <summary>
        /// Raised on every accepted drag step of a stop and after a colour is picked in the dialog.
        /// </summary>
        public event EventHandler<EventArgs> PaletteChanged;

        /// <summary>
        /// Value at the bottom edge and the base of the logarithm in CalcValue and CalcPos, so it
        /// must be above 1.
        /// </summary>
        public int MaxVal = 32768;

        /// <summary>
        /// Threshold shown as the horizontal bar; everything below its row is hatched. Dragging
        /// keeps it strictly between 0 and MaxVal.
        /// </summary>
        public int Max = 2000;

        private bool _painting = false;

        /// <summary>
        /// Index of the stop under the pointer, or -1 when none; set by the hover test in MouseMove
        /// and read by the drag and mouse-up logic.
        /// </summary>
        private int _currentPalette = 0;
        private bool _currentMax = false;

        /// <summary>
        /// Custom colour slots handed to ColorDialog in its R + G*256 + B*65536 integer form; the
        /// dialog's edits are copied back after each use.
        /// </summary>
        private int[] _customColors = new int[] { 16777215, 16761024, 16769216, 16777152, 12648384, 12648447, 12632319, 16761087, 14737632, 16744576, 16760960, 16777088, 8454016, 8454143, 8421631, 16744703 };

        private bool _dragging = false;
        private int _lastY = 0;
        /// <summary>
        /// Drag distance is measured from the press row, not from the last move.
        /// </summary>
        private int _firstY = 0;

        /// <summary>
        /// False until the pointer moves 2 pixels after a press; it decides whether mouse-up is a
        /// click (colour dialog) or the end of a drag.
        /// </summary>
        private bool _changed = false;

        private List<PaletteItem> _palette;
        public List<PaletteItem> Palette {
            get { return _palette; }
            set {
                _palette = value;
                if (_palette != null) {
                    for (int i = 0; i < _customColors.Length; i++) {
                        if (i < _palette.Count) {
                            // Seeds the dialog's custom colours from the first stops, e.g. R=255,
                            // G=128, B=0 gives 255 + 128*256 = 33023; slots with no matching stop
                            // become 0.
                            _customColors[i] = _palette[i].R + _palette[i].G * 256 + _palette[i].B * 256 * 256;
                        } else {
                            _customColors[i] = 0;
                        }
                    }
                }
            }
        }

        private object sync = new object();

        public PaletteControl() {
            InitializeComponent();

            // Double buffering with all painting in WM_PAINT avoids flicker from the full redraw
            // on each drag step.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private int CalcValue(int y) {
            // With Height 370 and MaxVal 32768, y=185 gives exp(0.5·ln 32768) ≈ 181, and y=0 gives
            // 1.
            return (int)Math.Exp((double)y / Height * Math.Log(MaxVal));
        }

        private int CalcPos(int val) {
            // Inverse of CalcValue: 181 gives ln 181 / ln 32768 · 370 ≈ 185. Both truncate, so a
            // round trip can differ by a pixel.
            return (int)(Math.Log(val) / Math.Log(MaxVal) * Height);
        }

        private int CalcPalettePos(int val) {
            // A stop at exactly MaxVal would sit on the bottom edge, so it is lifted 10 pixels to
            // keep its 15-pixel circle visible; hit-testing and dragging use the same offset.
            if (val == MaxVal) {
                return CalcPos(val) - 10;
            } else {
                return CalcPos(val);
            }
        }

        private void PaletteControl_Paint(object sender, PaintEventArgs e) {
           

            if (Palette == null) {
                return;
            }

            // Prevent re-entrancy
            lock (sync) {
                if (_painting) {
                    return;
                }
                _painting = true;
            }

            // The gradient is built pixel by pixel in a DirectBitmap whose Bits array is row-major
            // (x + y*Width), then drawn in one call.
            using (DirectBitmap b = new DirectBitmap(Width, Height)) {
                Graphics gr = e.Graphics;
                gr.SmoothingMode = SmoothingMode.AntiAlias;

                Font labelsFont = new Font("Consolas", 8f);
                Brush textBrush = new SolidBrush(Color.White);
                for (int y = 0; y < Height; y++) {

                    // One colour per row, taken from the palette for that row's value, so the
                    // gradient follows the log scale.
                    uint color = ViewControl.PaletteColor(Palette, CalcValue(y));
                    for (int x = 0; x < Width-1; x++) {
                        int index = x + y * Width;
                        b.Bits[index] = color;
                    }

                }

                gr.DrawImage(b.Bitmap, 0, 0);

                Brush fillBrush = new SolidBrush(Color.FromArgb(48, 0, 0, 0));
                // The widest expected label sizes the shaded box behind every label.
                SizeF size = gr.MeasureString("20000", labelsFont);

                // Labels each decade at 1, 2 and 5 times its power of ten, skipping the lone 1;
                // with MaxVal 32768 the loop runs for 1 through 10000, and the -5 offset roughly
                // centres text on its row.
                for (int i = 1; i < MaxVal; i *= 10) {
                    int off = -5;
                    int xy = CalcPos(i) + off;
                    if (i > 1) {
                        gr.FillRectangle(fillBrush, 2, xy - 1, size.Width, size.Height);
                        gr.DrawString(i.ToString(), labelsFont, textBrush, 2, xy);
                    }

                    xy = CalcPos(i * 2) + off;
                    gr.FillRectangle(fillBrush, 2, xy - 1, size.Width, size.Height);
                    gr.DrawString((i * 2).ToString(), labelsFont, textBrush, 2, xy);

                    xy = CalcPos(i * 5) + off;
                    gr.FillRectangle(fillBrush, 2, xy - 1, size.Width, size.Height);
                    gr.DrawString((i * 5).ToString(), labelsFont, textBrush, 2, xy);
                }

                Pen penLine = new Pen(Color.FromArgb(160, 160, 160), 1);

                // A 10-pixel box centred on Max's row, ticks on both sides, and hatching over
                // every row below it, which holds the values above Max.
                int posMax = CalcPos(Max);
                Brush maxBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
                gr.DrawLine(penLine, new Point(0, posMax), new Point(5, posMax));
                gr.DrawLine(penLine, new Point(Width - 30 + 5, posMax), new Point(Width - 2, posMax));
                gr.FillRectangle(maxBrush, 5, posMax - 5, Width - 30, 10);
                gr.DrawRectangle(penLine, 5, posMax - 5, Width - 30, 10);
                HatchBrush hatchBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(96, 0, 0, 0), Color.FromArgb(0, 0, 0, 0));
                gr.FillRectangle(hatchBrush, Width - 30 + 5, posMax + 1, 30, 5);
                gr.FillRectangle(hatchBrush, 0, posMax + 6, Width, Height - posMax);

                foreach (PaletteItem item in Palette) {
                    // Stops at or below zero are skipped because the logarithm in CalcPos has no
                    // value for them.
                    if (item.Value > 0) {
                        int yPos = CalcPalettePos(item.Value);
                        Brush itemBrush = new SolidBrush(item.GetColor());
                        gr.FillEllipse(itemBrush, Width - 20, yPos - 7, 15, 15);
                        gr.DrawEllipse(penLine, Width - 20, yPos - 7, 15, 15);
                        itemBrush.Dispose();
                    }
                }

                labelsFont.Dispose();
                textBrush.Dispose();
                fillBrush.Dispose();
                penLine.Dispose();
                maxBrush.Dispose();
                hatchBrush.Dispose();
            }
            _painting = false;

        }

        private void PaletteControl_Resize(object sender, EventArgs e) {
            // Every row maps to a value through Height, so any size change needs a full redraw.
            Refresh();
        }

        private void PaletteControl_MouseMove(object sender, MouseEventArgs e) {

            if (_dragging) {
                // Transition to dragging upon changing position
                int delta = e.Y - _firstY;
                if (delta < 0) {
                    delta = -delta;
                }
                if (!_changed) {
                    // Until the pointer has moved 2 pixels from the press, the gesture is still a
                    // click and nothing moves.
                    if (delta < 2) {
                        return;
                    } else {
                        _changed = true;
                    }
                }

                if (_currentMax) {
                    // Change max
                    int val = CalcValue(e.Y);
                    // Rows mapping to 0 or to MaxVal and beyond are rejected, keeping Max strictly
                    // inside the scale.
                    if (val > 0 && val < MaxVal) {
                        Max = val;
                        this.Refresh();
                    }
                } else if (_currentPalette >= 0 && _currentPalette < Palette.Count - 1) {
                    // Change palette
                    int posA = _currentPalette > 0 ? CalcPalettePos(Palette[_currentPalette - 1].Value) : 0;
                    // The branch condition excludes the last stop, which has no next neighbour, so
                    // it is never dragged; posA falls back to the top edge for the first stop.
                    int posB = CalcPalettePos(Palette[_currentPalette + 1].Value);
                    // Keeps the stop 2 pixels inside its neighbours (the top edge for the first
                    // stop), so stops cannot cross and the ascending order the gradient relies on
                    // holds.
                    if (e.Y > (posA + 2) && e.Y < (posB - 2) && e.Y > 0) {
                        // The value is derived from the row, so a stop can only take values the
                        // pixel grid reaches.
                        Palette[_currentPalette].Value = CalcValue(e.Y); 
                        this.Refresh();
                        if (PaletteChanged != null) {
                            PaletteChanged(this, new EventArgs());
                        }
                    }
                }

                _lastY = e.Y;
            } else {
                // Test position
                _currentMax = false;
                // Hover path: recomputes the target on every move without a button, so MouseDown
                // acts on whatever was last under the pointer.
                _currentPalette = -1;
                // The Max bar's zone spans x from 5 to Width-25 and 8 pixels either side of its
                // row; it wins over an overlapping stop.
                if (e.X >= 5 && e.X <= Width - 30 + 5) {
                    int pos = CalcPos(Max);
                    if (e.Y >= pos - 8 && e.Y <= pos + 8) {
                        _currentMax = true;
                    }
                }

                if (!_currentMax) {
                    if (e.X >= Width - 22 && e.X <= Width - 3) {
                        // Searches from the last stop down, so where circles overlap the higher
                        // index is picked; the zone reaches 7 pixels above and 12 below the
                        // circle's centre row.
                        for (int i = Palette.Count - 1; i >= 0; i--) {
                            // Find palette item
                            if (Palette[i].Value > 0) {
                                int pos = CalcPalettePos(Palette[i].Value);
                                if (e.Y >= pos - 7 && e.Y <= pos + 12) {
                                    _currentPalette = i;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (_currentMax) {
                    Cursor = Cursors.SizeNS;
                } else if (_currentPalette >= 0) {
                    Cursor = Cursors.Hand;
                } else {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void PaletteControl_MouseDown(object sender, MouseEventArgs e) {
            // A press off any target arms nothing.
            if (_currentMax || _currentPalette >= 0) {
                _lastY = e.Y;
                _firstY = e.Y;
                _dragging = true;
                _changed = false;
            }
        }

        private void PaletteControl_MouseUp(object sender, MouseEventArgs e) {
            if (_dragging) {
                _dragging = false;
                // A Max drag that never crossed the 2-pixel threshold raises nothing.
                if (_currentMax && _changed) {
                    if(MaxChanged != null) {
                        MaxChanged(this, new EventArgs());
                    }
                } if (_currentPalette >= 0 && !_changed) {
                    // A press and release on a stop without moving opens the colour dialog; a
                    // dragged stop has already reported its changes.
                    ColorDialog cd = new ColorDialog();
                    cd.Color = Palette[_currentPalette].GetColor();
                    cd.FullOpen = true;
                    cd.CustomColors = _customColors;
                    DialogResult dr = cd.ShowDialog();
                    // Custom colours are kept even when the dialog is cancelled.
                    _customColors = cd.CustomColors;
                    if (dr == DialogResult.OK) {
                        // Only OK applies the colour and raises PaletteChanged.
                        Palette[_currentPalette].SetColor(cd.Color);
                        Refresh();
                        if (PaletteChanged != null) {
                            PaletteChanged(this, new EventArgs());
                        }
                    }
                    cd.Dispose();
                }
            }
        }
    }
}
