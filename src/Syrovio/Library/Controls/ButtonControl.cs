/*
 * Fills its area with one button and hands its left mouse presses and releases to a ButtonRemote,
 * which owns Data and the OnButtonEvent subscribers; the control itself holds no press state.
 */
using System;
using System.Windows.Forms;

namespace Syrovio.Library.Controls
{
    /// <summary>
    /// A push button whose presses a ButtonRemote turns into single, double and long presses
    /// (OnButtonEvent, with Data as the first argument).
    /// </summary>
    public class ButtonControl : UserControl
    {
        private Button button;
        private ButtonRemote buttonRemote = new ButtonRemote();

        public ButtonControl()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return button.Text; }
            set { button.Text = value; }
        }

        public object Data
        {
            get { return buttonRemote.Data; }
            set { buttonRemote.Data = value; }
        }

        public event ButtonRemote.ButtonEventHandler OnButtonEvent
        {
            // Handlers are attached to the ButtonRemote directly, so it raises them without a step
            // through this control.
            add { buttonRemote.OnButtonEvent += value; }
            remove { buttonRemote.OnButtonEvent -= value; }
        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // Other mouse buttons are ignored; down and up are forwarded as separate calls.
            if (e.Button == MouseButtons.Left)
            {
                buttonRemote.button_Device_MouseDown();
            }
        }

        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                buttonRemote.button_Device_MouseUp();
            }
        }

        private void InitializeComponent()
        {
            this.button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button.Name = "button";
            this.button.TabIndex = 0;
            this.button.UseVisualStyleBackColor = true;
            this.button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            this.button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            // 
            // ButtonControl
            // 
            this.Controls.Add(this.button);
            this.Name = "ButtonControl";
            this.Size = new System.Drawing.Size(120, 60);
            this.ResumeLayout(false);
        }
    }
}
