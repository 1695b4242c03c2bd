namespace MagicForms
{
    partial class MagicForms
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.ultraValidator1 = new Infragistics.Win.Misc.UltraValidator(this.components);
            this.ucmbProposer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbGroupCode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbCustPoli = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbPDF = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbAgent = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbPolicyHolder = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ucmbLifeAssured = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uGrpPDFOpt = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpAgent = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnAgentPopup = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpPolicy = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpProposer = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnProposal = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpGroup = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnGroupPopup = new Infragistics.Win.Misc.UltraButton();
            this.ulblCustPoli = new Infragistics.Win.Misc.UltraLabel();
            this.GrpLifeAssured = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnLifeAssured = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpPolicyHolder = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnPolicyHolder = new Infragistics.Win.Misc.UltraButton();
            this.ulblPolicyHolder = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpMembers = new Infragistics.Win.Misc.UltraGroupBox();
            this.uBtnMembSelect = new Infragistics.Win.Misc.UltraButton();
            this.ulblMember1 = new Infragistics.Win.Misc.UltraLabel();
            this.uGrpExistingPolicies = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.uBtnSelect = new Infragistics.Win.Misc.UltraButton();
            this.ubtnProcess = new Infragistics.Win.Misc.UltraButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbProposer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbGroupCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbCustPoli)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbPDF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbPolicyHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbLifeAssured)).BeginInit();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPDFOpt)).BeginInit();
            this.uGrpPDFOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpAgent)).BeginInit();
            this.uGrpAgent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPolicy)).BeginInit();
            this.uGrpPolicy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpProposer)).BeginInit();
            this.uGrpProposer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpGroup)).BeginInit();
            this.uGrpGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrpLifeAssured)).BeginInit();
            this.GrpLifeAssured.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPolicyHolder)).BeginInit();
            this.uGrpPolicyHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpMembers)).BeginInit();
            this.uGrpMembers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpExistingPolicies)).BeginInit();
            this.uGrpExistingPolicies.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraValidator1
            // 
            this.ultraValidator1.ErrorImageAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            this.ultraValidator1.MessageBoxIcon = System.Windows.Forms.MessageBoxIcon.None;
            this.ultraValidator1.NotificationSettings.Action = Infragistics.Win.Misc.NotificationAction.ErrorProvider;
            this.ultraValidator1.NotificationSettings.Image = global::MagicForms.Properties.Resources.error;
            this.ultraValidator1.ValidationError += new Infragistics.Win.Misc.ValidationErrorHandler(this.ultraValidator1_ValidationError);
            // 
            // ucmbProposer
            // 
            this.ucmbProposer.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbProposer.Enabled = false;
            this.ucmbProposer.Location = new System.Drawing.Point(163, 25);
            this.ucmbProposer.Name = "ucmbProposer";
            this.ucmbProposer.NullText = "(None)";
            this.ucmbProposer.Size = new System.Drawing.Size(206, 21);
            this.ucmbProposer.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbProposer.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbProposer).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbProposer).RetainFocusOnError = true;
            // 
            // ucmbGroupCode
            // 
            this.ucmbGroupCode.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbGroupCode.Enabled = false;
            this.ucmbGroupCode.Location = new System.Drawing.Point(163, 23);
            this.ucmbGroupCode.Name = "ucmbGroupCode";
            this.ucmbGroupCode.NullText = "(None)";
            this.ucmbGroupCode.Size = new System.Drawing.Size(206, 21);
            this.ucmbGroupCode.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbGroupCode.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbGroupCode).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbGroupCode).RetainFocusOnError = true;
            this.ucmbGroupCode.ValueChanged += new System.EventHandler(this.ucmbGroupCode_ValueChanged);
            // 
            // ucmbCustPoli
            // 
            this.ucmbCustPoli.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbCustPoli.Enabled = false;
            this.ucmbCustPoli.Location = new System.Drawing.Point(163, 26);
            this.ucmbCustPoli.Name = "ucmbCustPoli";
            this.ucmbCustPoli.NullText = "(None)";
            this.ucmbCustPoli.Size = new System.Drawing.Size(206, 21);
            this.ucmbCustPoli.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbCustPoli.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbCustPoli).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbCustPoli).RetainFocusOnError = true;
            // 
            // ucmbPDF
            // 
            this.ucmbPDF.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.ucmbPDF.Location = new System.Drawing.Point(163, 25);
            this.ucmbPDF.Name = "ucmbPDF";
            this.ucmbPDF.NullText = "(None)";
            this.ucmbPDF.Size = new System.Drawing.Size(230, 21);
            this.ucmbPDF.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbPDF.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbPDF).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ucmbPDF.ValueChanged += new System.EventHandler(this.ucmbPDF_ValueChanged);
            // 
            // ucmbAgent
            // 
            this.ucmbAgent.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbAgent.Enabled = false;
            this.ucmbAgent.Location = new System.Drawing.Point(163, 23);
            this.ucmbAgent.Name = "ucmbAgent";
            this.ucmbAgent.NullText = "(None)";
            this.ucmbAgent.Size = new System.Drawing.Size(206, 21);
            this.ucmbAgent.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbAgent.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbAgent).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbAgent).RetainFocusOnError = true;
            this.ucmbAgent.ValueChanged += new System.EventHandler(this.ucmbAgent_ValueChanged);
            // 
            // ucmbPolicyHolder
            // 
            this.ucmbPolicyHolder.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbPolicyHolder.Enabled = false;
            this.ucmbPolicyHolder.Location = new System.Drawing.Point(163, 5);
            this.ucmbPolicyHolder.Name = "ucmbPolicyHolder";
            this.ucmbPolicyHolder.NullText = "(None)";
            this.ucmbPolicyHolder.Size = new System.Drawing.Size(206, 21);
            this.ucmbPolicyHolder.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbPolicyHolder.TabIndex = 1;
            this.ultraValidator1.GetValidationSettings(this.ucmbPolicyHolder).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbPolicyHolder).RetainFocusOnError = true;
            this.ucmbPolicyHolder.ValueChanged += new System.EventHandler(this.ucmbPolicyHolder_ValueChanged);
            // 
            // ucmbLifeAssured
            // 
            this.ucmbLifeAssured.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ucmbLifeAssured.Enabled = false;
            this.ucmbLifeAssured.Location = new System.Drawing.Point(165, 6);
            this.ucmbLifeAssured.Name = "ucmbLifeAssured";
            this.ucmbLifeAssured.NullText = "(None)";
            this.ucmbLifeAssured.Size = new System.Drawing.Size(206, 21);
            this.ucmbLifeAssured.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.ucmbLifeAssured.TabIndex = 7;
            this.ultraValidator1.GetValidationSettings(this.ucmbLifeAssured).EmptyValueCriteria = Infragistics.Win.Misc.EmptyValueCriteria.NullNotAllowed;
            this.ultraValidator1.GetValidationSettings(this.ucmbLifeAssured).RetainFocusOnError = true;
            this.ucmbLifeAssured.ValueChanged += new System.EventHandler(this.ucmbMember_ValueChanged);
            // 
            // ultraPanel1
            // 
            appearance1.BorderColor = System.Drawing.Color.Blue;
            this.ultraPanel1.Appearance = appearance1;
            this.ultraPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.flowLayoutPanel1);
            this.ultraPanel1.Location = new System.Drawing.Point(1, 1);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(423, 495);
            this.ultraPanel1.TabIndex = 0;
            this.ultraPanel1.PaintClient += new System.Windows.Forms.PaintEventHandler(this.ultraPanel1_PaintClient);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.uGrpPDFOpt);
            this.flowLayoutPanel1.Controls.Add(this.uGrpAgent);
            this.flowLayoutPanel1.Controls.Add(this.uGrpPolicy);
            this.flowLayoutPanel1.Controls.Add(this.uGrpProposer);
            this.flowLayoutPanel1.Controls.Add(this.uGrpGroup);
            this.flowLayoutPanel1.Controls.Add(this.GrpLifeAssured);
            this.flowLayoutPanel1.Controls.Add(this.uGrpPolicyHolder);
            this.flowLayoutPanel1.Controls.Add(this.uGrpMembers);
            this.flowLayoutPanel1.Controls.Add(this.uGrpExistingPolicies);
            this.flowLayoutPanel1.Controls.Add(this.ubtnProcess);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(413, 487);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanel1_Paint);
            // 
            // uGrpPDFOpt
            // 
            this.uGrpPDFOpt.Controls.Add(this.ucmbPDF);
            this.uGrpPDFOpt.Controls.Add(this.ultraLabel2);
            this.uGrpPDFOpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.FontData.BoldAsString = "True";
            this.uGrpPDFOpt.HeaderAppearance = appearance2;
            this.uGrpPDFOpt.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpPDFOpt.Location = new System.Drawing.Point(4, 3);
            this.uGrpPDFOpt.Name = "uGrpPDFOpt";
            this.uGrpPDFOpt.Size = new System.Drawing.Size(406, 54);
            this.uGrpPDFOpt.TabIndex = 1;
            this.uGrpPDFOpt.Text = "PDF Options";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(7, 27);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(74, 17);
            this.ultraLabel2.TabIndex = 0;
            this.ultraLabel2.Text = "Select &PDF";
            // 
            // uGrpAgent
            // 
            this.uGrpAgent.Controls.Add(this.uBtnAgentPopup);
            this.uGrpAgent.Controls.Add(this.ucmbAgent);
            this.uGrpAgent.Controls.Add(this.ultraLabel3);
            this.uGrpAgent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.FontData.BoldAsString = "True";
            this.uGrpAgent.HeaderAppearance = appearance3;
            this.uGrpAgent.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpAgent.Location = new System.Drawing.Point(4, 63);
            this.uGrpAgent.Name = "uGrpAgent";
            this.uGrpAgent.Size = new System.Drawing.Size(406, 53);
            this.uGrpAgent.TabIndex = 2;
            this.uGrpAgent.Text = "Agent Filter Options";
            // 
            // uBtnAgentPopup
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BorderColor = System.Drawing.Color.Blue;
            appearance4.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.uBtnAgentPopup.Appearance = appearance4;
            this.uBtnAgentPopup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.uBtnAgentPopup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.uBtnAgentPopup.Location = new System.Drawing.Point(377, 23);
            this.uBtnAgentPopup.Name = "uBtnAgentPopup";
            this.uBtnAgentPopup.ShowFocusRect = false;
            this.uBtnAgentPopup.Size = new System.Drawing.Size(19, 21);
            this.uBtnAgentPopup.TabIndex = 2;
            this.uBtnAgentPopup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uBtnAgentPopup.Click += new System.EventHandler(this.uBtnAgentPopup_Click);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(7, 25);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(83, 17);
            this.ultraLabel3.TabIndex = 0;
            this.ultraLabel3.Text = "Select &Agent";
            // 
            // uGrpPolicy
            // 
            this.uGrpPolicy.Controls.Add(this.ultraButton1);
            this.uGrpPolicy.Controls.Add(this.ucmbCustPoli);
            this.uGrpPolicy.Controls.Add(this.ultraLabel1);
            this.uGrpPolicy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.FontData.BoldAsString = "True";
            this.uGrpPolicy.HeaderAppearance = appearance5;
            this.uGrpPolicy.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpPolicy.Location = new System.Drawing.Point(4, 122);
            this.uGrpPolicy.Name = "uGrpPolicy";
            this.uGrpPolicy.Size = new System.Drawing.Size(406, 53);
            this.uGrpPolicy.TabIndex = 3;
            this.uGrpPolicy.Text = "Policy Filter Options";
            // 
            // ultraButton1
            // 
            appearance6.BackColor = System.Drawing.Color.White;
            appearance6.BorderColor = System.Drawing.Color.Blue;
            appearance6.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.ultraButton1.Appearance = appearance6;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.ultraButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ultraButton1.Location = new System.Drawing.Point(377, 26);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.ShowFocusRect = false;
            this.ultraButton1.Size = new System.Drawing.Size(19, 21);
            this.ultraButton1.TabIndex = 2;
            this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButton1.Click += new System.EventHandler(this.ubtnPopUp_Click);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(7, 28);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(109, 17);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Select Policy &No.";
            // 
            // uGrpProposer
            // 
            this.uGrpProposer.Controls.Add(this.uBtnProposal);
            this.uGrpProposer.Controls.Add(this.ucmbProposer);
            this.uGrpProposer.Controls.Add(this.ultraLabel9);
            this.uGrpProposer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.FontData.BoldAsString = "True";
            this.uGrpProposer.HeaderAppearance = appearance7;
            this.uGrpProposer.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpProposer.Location = new System.Drawing.Point(4, 181);
            this.uGrpProposer.Name = "uGrpProposer";
            this.uGrpProposer.Size = new System.Drawing.Size(406, 57);
            this.uGrpProposer.TabIndex = 4;
            this.uGrpProposer.Text = "Proposal Filter Options";
            // 
            // uBtnProposal
            // 
            appearance8.BackColor = System.Drawing.Color.White;
            appearance8.BorderColor = System.Drawing.Color.Blue;
            appearance8.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.uBtnProposal.Appearance = appearance8;
            this.uBtnProposal.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.uBtnProposal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.uBtnProposal.Location = new System.Drawing.Point(377, 25);
            this.uBtnProposal.Name = "uBtnProposal";
            this.uBtnProposal.ShowFocusRect = false;
            this.uBtnProposal.Size = new System.Drawing.Size(19, 21);
            this.uBtnProposal.TabIndex = 2;
            this.uBtnProposal.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uBtnProposal.Click += new System.EventHandler(this.uBtnProposal_Click);
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.AutoSize = true;
            this.ultraLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel9.Location = new System.Drawing.Point(7, 27);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(126, 17);
            this.ultraLabel9.TabIndex = 0;
            this.ultraLabel9.Text = "Select P&roposal No.";
            // 
            // uGrpGroup
            // 
            this.uGrpGroup.Controls.Add(this.uBtnGroupPopup);
            this.uGrpGroup.Controls.Add(this.ucmbGroupCode);
            this.uGrpGroup.Controls.Add(this.ulblCustPoli);
            this.uGrpGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.FontData.BoldAsString = "True";
            this.uGrpGroup.HeaderAppearance = appearance9;
            this.uGrpGroup.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpGroup.Location = new System.Drawing.Point(4, 244);
            this.uGrpGroup.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.uGrpGroup.Name = "uGrpGroup";
            this.uGrpGroup.Size = new System.Drawing.Size(406, 52);
            this.uGrpGroup.TabIndex = 5;
            this.uGrpGroup.Text = "Group Filter Options";
            // 
            // uBtnGroupPopup
            // 
            appearance10.BackColor = System.Drawing.Color.White;
            appearance10.BorderColor = System.Drawing.Color.Blue;
            appearance10.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.uBtnGroupPopup.Appearance = appearance10;
            this.uBtnGroupPopup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.uBtnGroupPopup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.uBtnGroupPopup.Location = new System.Drawing.Point(377, 23);
            this.uBtnGroupPopup.Name = "uBtnGroupPopup";
            this.uBtnGroupPopup.ShowFocusRect = false;
            this.uBtnGroupPopup.Size = new System.Drawing.Size(19, 21);
            this.uBtnGroupPopup.TabIndex = 2;
            this.uBtnGroupPopup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uBtnGroupPopup.Click += new System.EventHandler(this.uBtnGroupPopup_Click);
            // 
            // ulblCustPoli
            // 
            this.ulblCustPoli.AutoSize = true;
            this.ulblCustPoli.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ulblCustPoli.Location = new System.Drawing.Point(7, 25);
            this.ulblCustPoli.Name = "ulblCustPoli";
            this.ulblCustPoli.Size = new System.Drawing.Size(121, 17);
            this.ulblCustPoli.TabIndex = 0;
            this.ulblCustPoli.Text = "Select &Group Code";
            // 
            // GrpLifeAssured
            // 
            this.GrpLifeAssured.Controls.Add(this.uBtnLifeAssured);
            this.GrpLifeAssured.Controls.Add(this.ucmbLifeAssured);
            this.GrpLifeAssured.Controls.Add(this.ultraLabel4);
            this.GrpLifeAssured.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.FontData.BoldAsString = "True";
            this.GrpLifeAssured.HeaderAppearance = appearance11;
            this.GrpLifeAssured.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.GrpLifeAssured.Location = new System.Drawing.Point(4, 296);
            this.GrpLifeAssured.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.GrpLifeAssured.Name = "GrpLifeAssured";
            this.GrpLifeAssured.Size = new System.Drawing.Size(406, 32);
            this.GrpLifeAssured.TabIndex = 6;
            this.GrpLifeAssured.Click += new System.EventHandler(this.GrpLifeAssured_Click);
            // 
            // uBtnLifeAssured
            // 
            appearance12.BackColor = System.Drawing.Color.White;
            appearance12.BorderColor = System.Drawing.Color.Blue;
            appearance12.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.uBtnLifeAssured.Appearance = appearance12;
            this.uBtnLifeAssured.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.uBtnLifeAssured.Enabled = false;
            this.uBtnLifeAssured.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.uBtnLifeAssured.Location = new System.Drawing.Point(379, 6);
            this.uBtnLifeAssured.Name = "uBtnLifeAssured";
            this.uBtnLifeAssured.ShowFocusRect = false;
            this.uBtnLifeAssured.Size = new System.Drawing.Size(19, 21);
            this.uBtnLifeAssured.TabIndex = 8;
            this.uBtnLifeAssured.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uBtnLifeAssured.Click += new System.EventHandler(this.uBtnMembPopup_Click);
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel4.Location = new System.Drawing.Point(9, 8);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(137, 17);
            this.ultraLabel4.TabIndex = 6;
            this.ultraLabel4.Text = "Name of &Life Assured";
            // 
            // uGrpPolicyHolder
            // 
            this.uGrpPolicyHolder.Controls.Add(this.uBtnPolicyHolder);
            this.uGrpPolicyHolder.Controls.Add(this.ucmbPolicyHolder);
            this.uGrpPolicyHolder.Controls.Add(this.ulblPolicyHolder);
            this.uGrpPolicyHolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.FontData.BoldAsString = "True";
            this.uGrpPolicyHolder.HeaderAppearance = appearance13;
            this.uGrpPolicyHolder.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpPolicyHolder.Location = new System.Drawing.Point(4, 328);
            this.uGrpPolicyHolder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uGrpPolicyHolder.Name = "uGrpPolicyHolder";
            this.uGrpPolicyHolder.Size = new System.Drawing.Size(406, 32);
            this.uGrpPolicyHolder.TabIndex = 6;
            // 
            // uBtnPolicyHolder
            // 
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BorderColor = System.Drawing.Color.Blue;
            appearance14.ImageBackground = global::MagicForms.Properties.Resources.Arrow;
            this.uBtnPolicyHolder.Appearance = appearance14;
            this.uBtnPolicyHolder.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.uBtnPolicyHolder.Enabled = false;
            this.uBtnPolicyHolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.uBtnPolicyHolder.Location = new System.Drawing.Point(377, 7);
            this.uBtnPolicyHolder.Name = "uBtnPolicyHolder";
            this.uBtnPolicyHolder.ShowFocusRect = false;
            this.uBtnPolicyHolder.Size = new System.Drawing.Size(19, 21);
            this.uBtnPolicyHolder.TabIndex = 2;
            this.uBtnPolicyHolder.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.uBtnPolicyHolder.Click += new System.EventHandler(this.uBtnPolicyHolder_Click);
            // 
            // ulblPolicyHolder
            // 
            this.ulblPolicyHolder.AutoSize = true;
            this.ulblPolicyHolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ulblPolicyHolder.Location = new System.Drawing.Point(7, 9);
            this.ulblPolicyHolder.Name = "ulblPolicyHolder";
            this.ulblPolicyHolder.Size = new System.Drawing.Size(86, 17);
            this.ulblPolicyHolder.TabIndex = 0;
            this.ulblPolicyHolder.Text = "Policy &Holder";
            // 
            // uGrpMembers
            // 
            this.uGrpMembers.Controls.Add(this.uBtnMembSelect);
            this.uGrpMembers.Controls.Add(this.ulblMember1);
            this.uGrpMembers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.FontData.BoldAsString = "True";
            this.uGrpMembers.HeaderAppearance = appearance15;
            this.uGrpMembers.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpMembers.Location = new System.Drawing.Point(4, 360);
            this.uGrpMembers.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uGrpMembers.Name = "uGrpMembers";
            this.uGrpMembers.Size = new System.Drawing.Size(406, 35);
            this.uGrpMembers.TabIndex = 7;
            // 
            // uBtnMembSelect
            // 
            this.uBtnMembSelect.Enabled = false;
            this.uBtnMembSelect.Location = new System.Drawing.Point(163, 6);
            this.uBtnMembSelect.Name = "uBtnMembSelect";
            this.uBtnMembSelect.Size = new System.Drawing.Size(75, 23);
            this.uBtnMembSelect.TabIndex = 2;
            this.uBtnMembSelect.Text = "&Select";
            this.uBtnMembSelect.Click += new System.EventHandler(this.uBtnMembSelect_Click);
            // 
            // ulblMember1
            // 
            this.ulblMember1.AutoSize = true;
            this.ulblMember1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ulblMember1.Location = new System.Drawing.Point(7, 9);
            this.ulblMember1.Name = "ulblMember1";
            this.ulblMember1.Size = new System.Drawing.Size(104, 17);
            this.ulblMember1.TabIndex = 0;
            this.ulblMember1.Text = "Select Members";
            // 
            // uGrpExistingPolicies
            // 
            this.uGrpExistingPolicies.Controls.Add(this.ultraLabel5);
            this.uGrpExistingPolicies.Controls.Add(this.uBtnSelect);
            this.uGrpExistingPolicies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.FontData.BoldAsString = "True";
            this.uGrpExistingPolicies.HeaderAppearance = appearance16;
            this.uGrpExistingPolicies.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrpExistingPolicies.Location = new System.Drawing.Point(4, 395);
            this.uGrpExistingPolicies.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.uGrpExistingPolicies.Name = "uGrpExistingPolicies";
            this.uGrpExistingPolicies.Size = new System.Drawing.Size(406, 36);
            this.uGrpExistingPolicies.TabIndex = 8;
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(7, 10);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(132, 17);
            this.ultraLabel5.TabIndex = 0;
            this.ultraLabel5.Text = "Sel. &Existing Policies";
            // 
            // uBtnSelect
            // 
            this.uBtnSelect.Enabled = false;
            this.uBtnSelect.Location = new System.Drawing.Point(163, 7);
            this.uBtnSelect.Name = "uBtnSelect";
            this.uBtnSelect.Size = new System.Drawing.Size(75, 23);
            this.uBtnSelect.TabIndex = 1;
            this.uBtnSelect.Text = "&Select";
            this.uBtnSelect.Click += new System.EventHandler(this.uBtnSelect_Click);
            // 
            // ubtnProcess
            // 
            this.ubtnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ubtnProcess.Location = new System.Drawing.Point(335, 437);
            this.ubtnProcess.Name = "ubtnProcess";
            this.ubtnProcess.ShowFocusRect = false;
            this.ubtnProcess.Size = new System.Drawing.Size(75, 25);
            this.ubtnProcess.TabIndex = 0;
            this.ubtnProcess.Text = "Pr&ocess";
            this.ubtnProcess.Click += new System.EventHandler(this.ubtnProcess_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // MagicForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(428, 498);
            this.Controls.Add(this.ultraPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MagicForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MagicForms";
            this.Load += new System.EventHandler(this.MagicForms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraValidator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbProposer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbGroupCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbCustPoli)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbPDF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbPolicyHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucmbLifeAssured)).EndInit();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPDFOpt)).EndInit();
            this.uGrpPDFOpt.ResumeLayout(false);
            this.uGrpPDFOpt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpAgent)).EndInit();
            this.uGrpAgent.ResumeLayout(false);
            this.uGrpAgent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPolicy)).EndInit();
            this.uGrpPolicy.ResumeLayout(false);
            this.uGrpPolicy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpProposer)).EndInit();
            this.uGrpProposer.ResumeLayout(false);
            this.uGrpProposer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpGroup)).EndInit();
            this.uGrpGroup.ResumeLayout(false);
            this.uGrpGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GrpLifeAssured)).EndInit();
            this.GrpLifeAssured.ResumeLayout(false);
            this.GrpLifeAssured.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpPolicyHolder)).EndInit();
            this.uGrpPolicyHolder.ResumeLayout(false);
            this.uGrpPolicyHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpMembers)).EndInit();
            this.uGrpMembers.ResumeLayout(false);
            this.uGrpMembers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uGrpExistingPolicies)).EndInit();
            this.uGrpExistingPolicies.ResumeLayout(false);
            this.uGrpExistingPolicies.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraValidator ultraValidator1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Infragistics.Win.Misc.UltraGroupBox uGrpPDFOpt;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbPDF;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraGroupBox uGrpPolicy;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbCustPoli;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraGroupBox uGrpGroup;
        private Infragistics.Win.Misc.UltraButton uBtnGroupPopup;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbGroupCode;
        private Infragistics.Win.Misc.UltraLabel ulblCustPoli;
        private Infragistics.Win.Misc.UltraGroupBox uGrpProposer;
        private Infragistics.Win.Misc.UltraButton uBtnProposal;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbProposer;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraGroupBox uGrpAgent;
        private Infragistics.Win.Misc.UltraButton ubtnProcess;
        private Infragistics.Win.Misc.UltraButton uBtnAgentPopup;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbAgent;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton uBtnSelect;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraGroupBox uGrpPolicyHolder;
        private Infragistics.Win.Misc.UltraButton uBtnPolicyHolder;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbPolicyHolder;
        private Infragistics.Win.Misc.UltraLabel ulblPolicyHolder;
        private Infragistics.Win.Misc.UltraGroupBox uGrpExistingPolicies;
        private Infragistics.Win.Misc.UltraGroupBox uGrpMembers;
        private Infragistics.Win.Misc.UltraLabel ulblMember1;
        private Infragistics.Win.Misc.UltraButton uBtnMembSelect;
        private Infragistics.Win.Misc.UltraGroupBox GrpLifeAssured;
        private Infragistics.Win.Misc.UltraButton uBtnLifeAssured;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucmbLifeAssured;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
