namespace ObveDex.Mobile.App
{
    partial class TSModeForm {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.MenuItem menuItem_HardSetup;
        private global::ObveDex.Mobile.App.DataCenterComponent dataCenterComponent;
        private global::System.Windows.Forms.MenuItem menuItem_ViewItem;

        protected override void Dispose(bool disposing) {

            if (disposing && (components != null)) {

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(TSModeForm));
            menuItem_HardSetup = new global::System.Windows.Forms.MenuItem();
            dataCenterComponent = new global::ObveDex.Mobile.App.DataCenterComponent(components);
            menuItem_ViewItem = new global::System.Windows.Forms.MenuItem();
            panel_Back.SuspendLayout();
            panel_Top.SuspendLayout();
            panel_Button.SuspendLayout();
            SuspendLayout();
            // 
            // label_Info4
            // 
            label_Info4.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            label_Info3.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            label_Info2.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            label_Info1.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            label_Data4.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            label_Data3.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            label_Data2.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            label_Data1.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            label_Title4.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            label_Title3.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            label_Title2.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            label_Title1.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            label_Message.BackColor = global::System.Drawing.Color.White;
            resources.ApplyResources(label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(pictureBox_Data4, "pictureBox_Data4");
            // 
            // button_First
            // 
            resources.ApplyResources(button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(button_Fourth, "button_Fourth");
            // 
            // BaseFormMenu
            // 
            BaseFormMenu.MenuItems.Add(menuItem_HardSetup);
            BaseFormMenu.MenuItems.Add(menuItem_ViewItem);
            // 
            // menuItem_HardSetup
            // 
            resources.ApplyResources(menuItem_HardSetup, "menuItem_HardSetup");
            menuItem_HardSetup.Click += menuItem_HardSetup_Click;
            // 
            // menuItem_ViewItem
            // 
            resources.ApplyResources(menuItem_ViewItem, "menuItem_ViewItem");
            menuItem_ViewItem.Click += menuItem_ViewItem_Click;
            // 
            // TSModeForm
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            ButtonCancelType = global::ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            resources.ApplyResources(this, "$this");
            HelpContents = "tool_tsmode";
            MapTsIcon = global::ObveDex.Mobile.UIParts.MapTsType.Nothing;
            Name = "TSModeForm";
            RemortComandEnabled = true;
            TargetSetRecordWayVisible = false;
            ViewMsrType = global::ObveDex.Mobile.App.ViewMsrControl.ViewType.Application;
            ButtonCancelClick += form_ButtonCancel_Click;
            MeasureDataRecv += form_MeasureDataRecv;
            ButtonMeasureClick += form_ButtonMeasure_Click;
            MeasureCompleted += form_Measure_Completed;
            panel_Back.ResumeLayout(false);
            panel_Top.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);

        }

    }
}
