/*
 * Installer component run by the setup process: on uninstall it runs the base uninstall steps and
 * then deletes the current user's product registry tree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;

namespace MideVio
{
    [RunInstaller(true)]
    public class SelmeRioer : Installer
    {
        private const string ConstKey = @"SOFTWARE\OBVEDEX\LANDRiV-Office\Settings\Security";
        private const string ConstEnt = "AuthorizationCode";

        private IContainer components;

        //构造函数 
        public SelmeRioer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 添加卸载时候需要的操作
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {

            // The catch covers the base uninstall as well as the registry cleanup, so an error in
            // either is dropped and does not abort the uninstall.
            try
            {
                base.Uninstall(savedState);
                string equReqKey = @"Software\OBVEDEX\LANDRiV-Office";
                // Opening the key is only an existence check; DeleteSubKeyTree throws when the key
                // is absent, which the null test avoids.
                RegistryKey equReqSubKey = Registry.CurrentUser.OpenSubKey(equReqKey, true);
                if (equReqSubKey != null)
                {
                    // The handle is released before the whole tree is deleted.
                    equReqSubKey.Close();
                    Registry.CurrentUser.DeleteSubKeyTree(equReqKey);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on an explicit dispose, while base.Dispose
            // runs on both paths.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
