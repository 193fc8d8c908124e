// Small user-interface helpers shared by the forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace BelsaRio.GUICore
{
    /// <summary>Shows the wait cursor until disposed, then the cursor that was there before.</summary>
    public class CWaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public CWaitCursor()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }

    public static class UIUtility
    {
        /// <summary>Makes a new element and lets the caller set it up before it is returned.</summary>
        public static T CreateInitializeUiElement<T>(Action<T> initialize) where T : new()
        {
            T element = new T();
            initialize(element);
            return element;
        }

        /// <summary>The open forms of the given type (or derived from it).</summary>
        public static List<Form> FindAllFormsByType(Type formType)
        {
            return Application.OpenForms.Cast<Form>().Where(f => formType.IsInstanceOfType(f)).ToList();
        }

        /// <summary>A copy of the image drawn at the given size.</summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            // Under Mono a new bitmap has no resolution (0 dpi), which SetResolution refuses.
            if (image.HorizontalResolution > 0)
                result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }
    }

    /// <summary>Lines of text cells (already padded by the caller); GetLine joins a line's cells.</summary>
    public class CellGrid
    {
        private readonly List<string[]> lines;

        public CellGrid(int rows, int columns)
        {
            lines = new List<string[]>(rows);
        }

        public void AddLine(params string[] cells)
        {
            lines.Add(cells);
        }

        public string GetLine(int row)
        {
            return string.Concat(lines[row]);
        }
    }
}
