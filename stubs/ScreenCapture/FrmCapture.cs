/*
 * Replacement for the screen capture component: a window over the screen that takes a picture of
 * it, puts the picture on the clipboard and raises captureSuccess. Esc closes it without one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _SCREEN_CAPTURE
{
    public delegate void CaptureSuccessHandler();

    public class FrmCapture : Form
    {
        public event CaptureSuccessHandler captureSuccess;

        public FrmCapture()
        {
            Text = "截图";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            KeyPreview = true;
            KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape) Close();
            };
            Click += (sender, e) => CaptureScreen();
        }

        /// <summary>
        /// Copies the screen under the window to the clipboard and reports it.
        /// </summary>
        public void CaptureScreen()
        {
            var bounds = Bounds;
            Hide();
            using (var image = new Bitmap(bounds.Width, bounds.Height))
            {
                using (var g = Graphics.FromImage(image))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                Clipboard.SetImage(image);
            }
            Close();
            captureSuccess?.Invoke();
        }
    }
}
