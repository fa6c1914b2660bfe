/*
 * Runs a Next/Back/Cancel wizard in a single form that shows one PrinterUpgradeControl step at a
 * time, starting with QVSelectAddlINF or a step a subclass supplies. Every step receives the same
 * PrinterUpgradeParam. Moving forward or back swaps in a fresh instance of the step's NextStepType
 * or PrevStepType created through Activator, so step types need a public parameterless
 * constructor. Next goes to the step's own buttonNext_click, and the page change happens in
 * buttonNextClick_Executed, which the constructor wires to the NextClickExecuted delegate. On a
 * step with no next type, the form hides, shows the CreateProcessForm window modally, closes and
 * raises Finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager;
using Fenvevo.Core.Workbench;

using log4net;

namespace Fenvevo.Host.Applications.PrinterUpgradeWizard.QVAddGUI
{
    /* This class is the base class of the wizard for running additional driver parallel with chosen driver for using this param*/
    internal class BaseQVAddlDlg : Form
    {
        private IContainer components;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;
        private PrinterUpgradeParam parameters;
        private PrinterUpgradeControl hostStep;
        private GroupBox groupBox2;
        /// <summary>
        /// Raised after the form closes, on both finish and cancel.
        /// </summary>
        public event EventHandler<EventArgs> Finished;
        /// <summary>
        /// Public delegate field that the constructor subscribes to buttonNextClick_Executed;
        /// invoking it with AllowProceed true changes the page.
        /// </summary>
        public EventHandler<NextClickEventArgs> NextClickExecuted;

        //  BaseQVAddlDlg() - this will instantiate the first page where the user selects the inf file
  
        public BaseQVAddlDlg()
            : this(new QVSelectAddlINF())
        {
        }

        /// <summary>
        /// The parameter object is created here and is shared by every later step. Only NextQuery
        /// and EnableNext are wired for the first step.
        /// </summary>
        protected BaseQVAddlDlg(PrinterUpgradeControl firstStep)
        {
            InitializeComponent();

            parameters = new PrinterUpgradeParam();

            //To register the first page
            hostStep = firstStep;
            hostStep.Parameters = parameters;
            hostStep.NextQuery += new EventHandler<EventArgs>(baseQueueViewAddlDlg_NextQuery);
            hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseQueueViewAddlDlg_EnableNext);
            this.NextClickExecuted += new EventHandler<NextClickEventArgs>(this.buttonNextClick_Executed);
            WindowManager.SetFormIcon(this);
            this.Controls.Add(this.hostStep);
        }

        /// <summary>
        /// Lets the current step switch Next on or off as its input changes.
        /// </summary>
        public void baseQueueViewAddlDlg_EnableNext(object sender, BoolEventArgs e)
        {
            this.buttonNext.Enabled = e.Trigger;
        }

        public void hostStep_EnableFinishThread(object sender, EventArgs e)
        {
            this.buttonNext.Enabled = true;
        }

        public void hostStep_DisableBackBtnThread(object sender, EventArgs e)
        {
            this.buttonBack.Enabled = false;
        }

        /* Parameters shared between the wizard pages*/
        public Fenvevo.Host.Applications.PrinterUpgradeWizard.PrinterUpgradeParam Parameters
        {
            get { return parameters; }
        }

      /*This method will call after clicking next button like QVSelectAddlINF-->QVAddlProcess*/

        public void baseQueueViewAddlDlg_NextQuery(object sender, EventArgs e)
        {
            // A step raising NextQuery goes through the same path as a click on Next.
            buttonNext_Click(sender, e);
        }

        /* Shows or hides the NEXT button*/
      
        protected bool NavigationButtonsVisible
        {
            get
            {
                return buttonNext.Visible;
            }
            set
            {
                buttonNext.Visible = value;
            }
        }

        /*After clicking next button calls based on printer controls - e.g(QVSelectAddlINF-->QVAddlProcess)*/
     
        protected void buttonNextClick_Executed(object sender, NextClickEventArgs args)
        {
            // When the step refuses, the current page and buttons stay as they are.
            if (!args.AllowProceed)
            {
                return;
            }

           
            // Reads the parameters back from the step, so a step that replaced the object passes
            // its replacement on.
            this.parameters = this.hostStep.Parameters;
            if (this.hostStep.NextStepType == null)
            {
                
                this.DialogResult = DialogResult.OK;

               Form copying = CreateProcessForm(this.hostStep.Parameters);
                // The form is hidden rather than closed while it owns the modal process dialog;
                // Close and Finished run only after that dialog returns.
                Hide();
                copying.ShowDialog(this);
                      
                Close();
                if (Finished != null)
                {
                    Finished(this, new EventArgs());
                }

               

                return;
            }
            else
            {
                this.Controls.Remove(this.hostStep);
                try
                {
                    // The new step is built from the outgoing step's NextStepType before the field
                    // is overwritten.
                    this.hostStep = (PrinterUpgradeControl)Activator.CreateInstance(this.hostStep.NextStepType);
                }
                catch (Exception e)
                {
                }

                this.hostStep.Parameters = this.parameters;

                this.hostStep.NextQuery += new EventHandler<EventArgs>(baseQueueViewAddlDlg_NextQuery);

                this.hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseQueueViewAddlDlg_EnableNext);

                // Later steps also get the finish-enable and back-disable handlers, which the
                // first step does not.
                this.hostStep.EnabeleFinishThread += new EventHandler(hostStep_EnableFinishThread);

                this.hostStep.DisableBackBtnThread += new EventHandler(hostStep_DisableBackBtnThread);

                

                this.Controls.Add(this.hostStep);
                this.buttonBack.Visible = true;
                this.buttonBack.Enabled = (this.hostStep.PrevStepType != null);
                // The button reads Finish on the last step and Next otherwise.
                this.buttonNext.Text = this.hostStep.NextStepType == null ? Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.finish : Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.next;
                this.buttonNext.Enabled = this.hostStep.NextButtonEnable;
                // Cancel follows the step's NextButtonEnable, so a step that disables Next also
                // disables Cancel.
                this.buttonCancel.Enabled = this.hostStep.NextButtonEnable;
                this.buttonBack.Enabled = this.hostStep.BackButtonEnable;

                return;
            }

        }

        /* The window that runs the wizard's work once Finish is clicked */
        protected virtual Form CreateProcessForm(PrinterUpgradeParam param)
        {
            // Virtual so a subclass can supply another window; the returned form is shown modally
            // with this form as owner.
            return new QVAddlProcess(param);
        }

        /*After clicking next button calls based on printer controls - e.g(QVSelectAddlINF-->QVAddlProcess)*/
        private void buttonNext_Click(object sender, EventArgs e)
        {
            NextClickEventArgs NextClickEventArgs = new NextClickEventArgs();

            // Each click gets fresh args, and the step decides whether to proceed.
            hostStep.buttonNext_click(sender, NextClickEventArgs);
        }

        //This method is used when user wants to cancel the process without proceeding the next step
        
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();

            if (Finished != null)
            {
                Finished(this, new EventArgs());
            }

         }
     
        /* This method will call when user wants to go back till the first screen to select the driver / printer*/
        
        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (this.hostStep.PrevStepType != null)
            {
                // The leaving step's back handler runs before it is removed. The previous step
                // gets only NextQuery and EnableNext handlers, Next is re-enabled without asking
                // the step, and Back is hidden when the new step has no previous type.
                this.hostStep.buttonBack_click(sender, e);
                this.Controls.Remove(this.hostStep);
                this.hostStep = (PrinterUpgradeControl)Activator.CreateInstance(this.hostStep.PrevStepType);
                this.hostStep.Parameters = this.parameters;
                this.hostStep.NextQuery += new EventHandler<EventArgs>(baseQueueViewAddlDlg_NextQuery);
                this.hostStep.EnableNext += new EventHandler<BoolEventArgs>(baseQueueViewAddlDlg_EnableNext);
                this.buttonNext.Text = this.hostStep.NextStepType == null ? Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.finish : Fenvevo.Host.Applications.PrinterUpgradeWizard.StringResource.StringResources.next;
                this.Controls.Add(this.hostStep);
                this.buttonBack.Enabled = (this.hostStep.PrevStepType != null);
                this.buttonNext.Enabled = true;
                this.buttonBack.Visible = this.hostStep.PrevStepType != null;
            }

        }

        private void BaseQVAddlDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the workbench help file at a fixed topic, with a new Form as the parent.
            Help.ShowHelp(new Form(), WorkbenchForm.Instance.HelpFilePath, HelpNavigator.Topic, "76310.html");
        }


        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseQVAddlDlg));
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // BaseQVAddlDlg
            // 
            this.AcceptButton = this.buttonNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BaseQVAddlDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseQVAddlDlg_HelpRequested);
            this.ResumeLayout(false);

        }
    }
}
