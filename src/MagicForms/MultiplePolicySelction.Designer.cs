namespace MagicForms
{
    partial class MultiplePolicySelction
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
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
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.ubtnOk = new Infragistics.Win.Misc.UltraButton();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ugridPoli = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ubtnFilter = new Infragistics.Win.Misc.UltraButton();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugridPoli)).BeginInit();
            this.SuspendLayout();
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.Location = new System.Drawing.Point(412, 252);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.ShowFocusRect = false;
            this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ubtnCancel.TabIndex = 2;
            this.ubtnCancel.Text = "&Cancel";
            this.ubtnCancel.Click += new System.EventHandler(this.ubtnCancel_Click);
            // 
            // ubtnOk
            // 
            this.ubtnOk.Location = new System.Drawing.Point(331, 252);
            this.ubtnOk.Name = "ubtnOk";
            this.ubtnOk.ShowFocusRect = false;
            this.ubtnOk.Size = new System.Drawing.Size(75, 23);
            this.ubtnOk.TabIndex = 1;
            this.ubtnOk.Text = "&Ok";
            this.ubtnOk.Click += new System.EventHandler(this.ubtnOk_Click);
            // 
            // ultraPanel1
            // 
            appearance1.BorderColor = System.Drawing.Color.Blue;
            this.ultraPanel1.Appearance = appearance1;
            this.ultraPanel1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ugridPoli);
            this.ultraPanel1.ClientArea.Controls.Add(this.ubtnFilter);
            this.ultraPanel1.Location = new System.Drawing.Point(3, 2);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(484, 244);
            this.ultraPanel1.TabIndex = 0;
            // 
            // ugridPoli
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugridPoli.DisplayLayout.Appearance = appearance2;
            this.ugridPoli.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ugridPoli.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugridPoli.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugridPoli.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridPoli.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridPoli.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.ugridPoli.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugridPoli.DisplayLayout.GroupByBox.Hidden = true;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugridPoli.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.ugridPoli.DisplayLayout.MaxColScrollRegions = 1;
            this.ugridPoli.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugridPoli.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugridPoli.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.ugridPoli.DisplayLayout.Override.AllowColMoving = (Infragistics.Win.UltraWinGrid.AllowColMoving)3;
            this.ugridPoli.DisplayLayout.Override.AllowColSizing = (Infragistics.Win.UltraWinGrid.AllowColSizing)1;
            this.ugridPoli.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugridPoli.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.ugridPoli.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = (Infragistics.Win.TextTrimming)3;
            this.ugridPoli.DisplayLayout.Override.CellAppearance = appearance9;
            this.ugridPoli.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugridPoli.DisplayLayout.Override.CellPadding = 0;
            this.ugridPoli.DisplayLayout.Override.FilterOperatorDefaultValue = (Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue)15;
            this.ugridPoli.DisplayLayout.Override.FilterOperatorLocation = (Infragistics.Win.UltraWinGrid.FilterOperatorLocation)3;
            this.ugridPoli.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugridPoli.DisplayLayout.Override.FixedRowSortOrder = (Infragistics.Win.UltraWinGrid.FixedRowSortOrder)2;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.ugridPoli.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(225)))), ((int)(((byte)(250)))));
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(225)))), ((int)(((byte)(254)))));
            appearance11.BackGradientStyle = (Infragistics.Win.GradientStyle)25;
            appearance11.TextHAlignAsString = "Left";
            this.ugridPoli.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.ugridPoli.DisplayLayout.Override.HeaderClickAction = (Infragistics.Win.UltraWinGrid.HeaderClickAction)2;
            this.ugridPoli.DisplayLayout.Override.HeaderStyle = (Infragistics.Win.HeaderStyle)1;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.ugridPoli.DisplayLayout.Override.RowAppearance = appearance12;
            this.ugridPoli.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugridPoli.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugridPoli.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.ugridPoli.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugridPoli.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugridPoli.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugridPoli.Location = new System.Drawing.Point(6, 33);
            this.ugridPoli.Name = "ugridPoli";
            this.ugridPoli.Size = new System.Drawing.Size(471, 206);
            this.ugridPoli.TabIndex = 2;
            this.ugridPoli.Text = "ultraGrid1";
            this.ugridPoli.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ugridPoli.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugridPoli_AfterCellUpdate);
            this.ugridPoli.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugridPoli_InitializeLayout);
            // 
            // ubtnFilter
            // 
            appearance14.Image = global::MagicForms.Properties.Resources.filter;
            appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.ubtnFilter.Appearance = appearance14;
            this.ubtnFilter.Location = new System.Drawing.Point(451, 2);
            this.ubtnFilter.Name = "ubtnFilter";
            this.ubtnFilter.ShowFocusRect = false;
            this.ubtnFilter.Size = new System.Drawing.Size(26, 26);
            this.ubtnFilter.TabIndex = 0;
            this.ubtnFilter.Click += new System.EventHandler(this.ubtnFilter_Click);
            // 
            // MultiplePolicySelction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 278);
            this.Controls.Add(this.ubtnCancel);
            this.Controls.Add(this.ubtnOk);
            this.Controls.Add(this.ultraPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MultiplePolicySelction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Policy Selection";
            this.Load += new System.EventHandler(this.MultiplePolicySelction_Load);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugridPoli)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private Infragistics.Win.Misc.UltraButton ubtnOk;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraButton ubtnFilter;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugridPoli;
    }
}
