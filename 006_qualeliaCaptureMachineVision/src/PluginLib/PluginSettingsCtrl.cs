using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public class PluginSettingsCtrl : UserControl
    {
        /// <summary>
        /// The meaning of the bool argument and result is left to the host.
        /// </summary>
        public Func<bool, bool> LoadProgramFunc;

        /// <summary>
        /// Subclasses are created by reflection with the settings as a constructor argument.
        /// </summary>
        protected PluginSettingsCtrl() { }

        #region Windows Form Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
