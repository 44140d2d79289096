/*
 * Asks the user for one line of text under a prompt label. OK is enabled only while the text meets
 * a minimum length and passes the optional InputCorrect callback. Each change of the text,
 * MinTextLength or EnteredText goes through OnEnteredTextChanged, which refreshes the button. The
 * form's height follows the label's height as the prompt wraps.
 */
using EvidenceCenter.Forms.Controls;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace EvidenceCenter.Forms
{
    /// <summary>
    /// Simple dialog with a text box and two buttons.
    /// An improved version of MessageBox
    /// </summary>
    internal class TextBoxDialog : BaseForm
    {
        public delegate bool StringCheck( string toCheck );

        private int minTextLength;

        private System.ComponentModel.IContainer components;
        private GrowLabel lbRequest;
        private Telerik.WinControls.UI.RadTextBox tbRequest;
        private Telerik.WinControls.UI.RadButton btCancel;
        private Telerik.WinControls.UI.RadButton btOK;

        public TextBoxDialog(string text, string caption) 
            : base("TextBoxDialog")
        {
            // An empty prompt is rejected as well as a null one; the caption may be empty but not
            // null.
            if (string.IsNullOrEmpty(text))
                throw new ArgumentException("text");

            if (caption == null)
                throw new ArgumentNullException("caption");

            InitializeComponent();

            lbRequest.Text = text;
            Text = caption;
            // Setting 1 here leaves OK disabled until at least one character is entered.
            MinTextLength = 1;
        }

        /// <summary>
        /// Starts at 32, the value set in InitializeComponent.
        /// </summary>
        public int MaxTextLength
        {
            get { return tbRequest.MaxLength; }
            set { tbRequest.MaxLength = value; }
        }

        public HorizontalAlignment TextBoxTextAlign
        {
            get { return tbRequest.TextAlign; }
            set { tbRequest.TextAlign = value; }
        }

        /// <summary>
        /// Assigning a check does not refresh OK by itself; the result applies at the next change
        /// of the text, EnteredText or MinTextLength.
        /// </summary>
        public StringCheck InputCorrect { get; set; }

        public int MinTextLength
        {
            get { return minTextLength; }
            set
            {
                // Negative values are clamped to 0, which lets empty text enable OK.
                minTextLength = Math.Max(0, value);
                OnEnteredTextChanged(this, EventArgs.Empty);
            }
        }

        public string EnteredText
        {
            get { return tbRequest.Text; }
            set
            {
                tbRequest.Text = value;
                OnEnteredTextChanged(this, EventArgs.Empty);
            }
        }

        private void OnEnteredTextChanged(object sender, EventArgs e)
        {
            btOK.Enabled = tbRequest.Text.Length >= minTextLength &&
                (InputCorrect == null || InputCorrect(tbRequest.Text));
        }

        /// <summary>
        /// Starts at -1 so that the first label size change always lays out the form.
        /// </summary>
        private int previousTbRequestLocationY = -1;

        private void LbRequestSizeChanged(object sender, EventArgs e)
        {
            int curTbRequestY = lbRequest.Bottom + 5;
            if (curTbRequestY != previousTbRequestLocationY)
            {
                previousTbRequestLocationY = curTbRequestY;
                tbRequest.Location =
                    new Point(tbRequest.Location.X, curTbRequestY);
                
                // Sets the form height to the text box top plus 105, with the width unchanged. For
                // example, a label ending at 40 puts the text box at 45 and makes the form 150
                // high.
                MinimumSize = MaximumSize = Size =
                    new Size(this.Size.Width, curTbRequestY + 105);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxDialog));
            this.lbRequest = new GrowLabel();
            this.tbRequest = new Telerik.WinControls.UI.RadTextBox();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lbRequest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lbRequest
            // 
            resources.ApplyResources(this.lbRequest, "lbRequest");
            this.lbRequest.Name = "lbRequest";
            this.lbRequest.SizeChanged += new System.EventHandler(this.LbRequestSizeChanged);
            // 
            // tbRequest
            // 
            resources.ApplyResources(this.tbRequest, "tbRequest");
            this.tbRequest.MaxLength = 32;
            this.tbRequest.Name = "tbRequest";
            this.tbRequest.TextChanged += new System.EventHandler(this.OnEnteredTextChanged);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Name = "btOK";
            // 
            // TextBoxDialog
            // 
            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.tbRequest);
            this.Controls.Add(this.lbRequest);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextBoxDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.lbRequest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRequest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
}
