/*
 * Builds a borderless, topmost, screen-centred window with no taskbar button and three stacked
 * labels. Callers set the label texts through the public fields, and only the first label is bold.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALSync
{
    /// <summary>Borderless "please wait" window shown while the directory is read.</summary>
    public class SplashForm : Form
    {
        public Label Message = new Label();
        public Label Message2 = new Label();
        public Label Footer = new Label();

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Size = new Size(320, 110);
            Label[] labels = { Message, Message2, Footer };
            for (int i = 0; i < labels.Length; i++)
            {
                // Labels are spaced 30 pixels apart, with tops at 10, 40 and 70, and each is 25
                // high. The last one therefore ends at 95, inside the 110-pixel form.
                labels[i].SetBounds(10, 10 + i * 30, 300, 25);
                labels[i].TextAlign = ContentAlignment.MiddleCenter;
                Controls.Add(labels[i]);
            }
            Message.Font = new Font(Font, FontStyle.Bold);
        }
    }
}
