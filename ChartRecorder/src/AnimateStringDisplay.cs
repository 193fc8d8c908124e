/*
 * Animates a message that slides down from the top edge to a target height, holds there, then
 * slides back up and is cleared. Each Paint call advances a small state machine by checking one
 * stopwatch, so the animation only moves as often as Paint is called. Both slides take 500 ms, and
 * the whole run lasts about the requested display time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartRecorder
{
    public class AnimateStringDisplay
    {
        enum STATE { RESET, DESCEND, DISPLAY, ASCEND, DONE };

        System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
        string msg;
        Font fnt;
        SolidBrush brush;
        int ms;
        int y;

        STATE state;
        double pxPerMS;
        int currentY;

        public AnimateStringDisplay(string message, int displayY, Font dispFont, SolidBrush dispBrush, int dispMS)
        {
            msg = message;
            fnt = dispFont;
            brush = dispBrush;
            ms = dispMS;
            y = displayY;
            // Speed chosen so covering y pixels takes 500 ms, e.g. y = 100 gives 0.2 px per ms.
            pxPerMS = (double)y / 500.0;
            state = STATE.RESET;
        }

        public void Paint(Graphics g, int width)
        {
            switch (state)
            {
                case STATE.RESET:
                    stopwatch.Reset();
                    stopwatch.Start();
                    // Centres horizontally by taking half the measured string width off the middle
                    // of the area.
                    g.DrawString(msg, fnt, brush, (width / 2) - (g.MeasureString(msg, fnt).Width / 2), 0);
                    state = STATE.DESCEND;
                    break;
                case STATE.DESCEND:
                {
                    float currentYpos = (float)(stopwatch.ElapsedMilliseconds * pxPerMS);
                    g.DrawString(msg, fnt, brush, (width / 2) - (g.MeasureString(msg, fnt).Width / 2), currentYpos);
                    // Once the drawn position reaches y the hold phase starts; the stopwatch keeps
                    // running so the hold is timed from the start of the descent.
                    if (currentYpos >= y)
                    {
                        state = STATE.DISPLAY;
                    }
                    break;
                }
                case STATE.DISPLAY:
                    g.DrawString(msg, fnt, brush, (width / 2) - (g.MeasureString(msg, fnt).Width / 2), y);
                    // Total time since the descent began is compared, leaving the last 500 ms for
                    // the ascent; e.g. ms = 3000 starts the ascent at 2500 ms.
                    if (stopwatch.ElapsedMilliseconds >= (ms - 500))
                    {
                        state = STATE.ASCEND;
                        stopwatch.Reset();
                        stopwatch.Start();
                    }
                    break;
                case STATE.ASCEND:
                {
                    // Mirrors the descent at the same speed, so it reaches the top edge after
                    // about 500 ms.
                    float displayY = y - (float)(stopwatch.ElapsedMilliseconds * pxPerMS);
                    g.DrawString(msg, fnt, brush, (width / 2) - (g.MeasureString(msg, fnt).Width / 2), displayY);
                    
                    if (displayY <= 0)
                    {
                        state = STATE.DONE;
                    }
                    break;
                }
                case STATE.DONE:
                    stopwatch.Stop();
                    // Clearing the text and never drawing in this state leaves nothing visible on
                    // later calls.
                    msg = String.Empty;
                    break;
            }
        }

    }
}
