/*
 * View model for an offline activation window. It exposes localized captions read from the model
 * and five commands that are created lazily. On the encryption path, the user picks a folder with
 * EncryptCnfActivationSavePathCommand, then EncryptCommand passes that path by reference to the
 * model, which may rewrite it. On the activation path, the key is typed or read as the first line
 * of a chosen text file, then SubmitCnfActivationKeyCommand hands it to the model and closes the
 * window on success. Outcomes are reported in message boxes with localized texts, and the view is
 * updated through OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command;
using System.Windows.Controls;
using Platform.Logger;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using System.IO;
using System.Windows.Forms;


namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel
{
    class OfflineActivationViewModel: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private OfflineActivationModel _model;
        private string _licenseFile = string.Empty;
        private string _cnfActivationFile = string.Empty;
        /// <summary>
        /// Set from the folder dialog and passed by ref to the model's Encrypt, so its value after
        /// encryption is whatever the model left in it.
        /// </summary>
        private string _encryptCnfActivationPath = string.Empty;
        /// <summary>
        /// Filled by the binding setter or by ImportActivationKeyClick; SubmitCnfActivationKeyClick
        /// reads it.
        /// </summary>
        private string _configurationActivationKey = string.Empty;
        private RelayCommand _EncryptCommand;
        private RelayCommand _BackCloseCommand;
        private RelayCommand _encryptCnfActivationSavePathCommand;
        private RelayCommand _submitCnfActivationKeyCommand;
        private RelayCommand _importActivationKeyCommand;

        public string LicenseFile
        {
            get { return _licenseFile;}
        }

        public string CnfActivationFile
        {
            get { return _cnfActivationFile; }
        }

        public string EncryptCnfActivationFile
        {
            get { return _encryptCnfActivationPath; }
        }

        public string ConfigurationActivationKey
        {
            get { return _configurationActivationKey; }
            // The setter raises no change notification. ImportActivationKeyClick writes the field
            // directly and raises the notification itself.
            set { _configurationActivationKey = value; }
        }

        public LocalizeInfo CaptionImport
        {
            get { return _model.CaptionImport; }
        }

        public LocalizeInfo CaptionEncrypt
        {
            get { return _model.CaptionEncrypt; }
        }

        public LocalizeInfo SelectLicFile
        {
            get { return _model.SelectLicFile; }
        }

        public LocalizeInfo SelectCnfActivationFile
        {
            get { return _model.SelectCnfActivationFile; }
        }

        public LocalizeInfo SelectEncrptedFilePath
        {
            get { return _model.SelectEncrptedFilePath; }
        }

        public LocalizeInfo CaptionReturn
        {
            get { return _model.CaptionReturn; }
        }

        public LocalizeInfo TabHeader1
        {
            get { return _model.TabHeader1; }
        }

        public LocalizeInfo TabHeader2
        {
            get { return _model.TabHeader2; }
        }

        public LocalizeInfo CaptionSubmit
        {
            get { return _model.Submit; }
        }

        /// <summary>
        /// Window title.
        /// </summary>
        public string Title
        {
            get
            {                
                // The lookup runs on every read and returns only the text Value, unlike the
                // LocalizeInfo captions above.
                return _model.LocalizeDictionary.GetLocalizeValue("Title_OfflineActivation").Value;
            }
        }

        /// <summary>
        /// Gets/Sets Encrypt command.
        /// </summary>
        public RelayCommand EncryptCommand
        {
            get
            {
                // Created on first read and cached. Assigning null through the setter causes a
                // fresh command to be built on the next read; the same pattern applies to the
                // other four commands.
                if (_EncryptCommand == null)
                    _EncryptCommand = new RelayCommand((param) => EncryptClick(param));
                return _EncryptCommand;
            }
            set { _EncryptCommand = value; }
        }

        /// <summary>
        /// Gets/Sets Back Close command
        /// </summary>
        public RelayCommand BackCloseCommand
        {
            get
            {
                if (_BackCloseCommand == null)
                    _BackCloseCommand = new RelayCommand((param) => BackCloseClick(param));
                return _BackCloseCommand;
            }
            set { _BackCloseCommand = value; }
        }

        /// <summary>
        /// Gets/Sets Encryption SavePath command
        /// </summary>
        public RelayCommand EncryptCnfActivationSavePathCommand
        {
            get
            {
                if (_encryptCnfActivationSavePathCommand == null)
                    _encryptCnfActivationSavePathCommand = new RelayCommand((param) => EncryptCnfActivationSavePathClick(param));
                return _encryptCnfActivationSavePathCommand;
            }
            set { _encryptCnfActivationSavePathCommand = value; }
        }

        /// <summary>
        /// Gets/Sets Activation submit command
        /// </summary>
        public RelayCommand SubmitCnfActivationKeyCommand
        {
            get
            {
                if (_submitCnfActivationKeyCommand == null)
                    _submitCnfActivationKeyCommand = new RelayCommand((param) => SubmitCnfActivationKeyClick(param));
                return _submitCnfActivationKeyCommand;
            }
            set { _submitCnfActivationKeyCommand = value; }
        }

        /// <summary>
        /// Gets/Sets activation import command
        /// </summary>
        public RelayCommand ImportActivationKeyCommand
        {
            get
            {
                if (_importActivationKeyCommand == null)
                    _importActivationKeyCommand = new RelayCommand((param) => ImportActivationKeyClick(param));
                return _importActivationKeyCommand;
            }
            set { _importActivationKeyCommand = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">Model</param>
        public OfflineActivationViewModel(OfflineActivationModel model)
        {
            // Start/End trace entries bracket each method, so a missing End in the log shows where
            // a call stopped.
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:Constructor:Start ");
            _model = model;
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:Constructor:End ");
        }

        /// <summary>
        /// Back/Close button click
        /// </summary>
        /// <param name="param">Command parameter</param>
        private void BackCloseClick(object param)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:BackCloseClick:Start ");
            // The model decides how the window closes; this command only forwards the request.
            _model.CloseWindow();
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:BackCloseClick:End ");
        }

        /// <summary>
        /// SavePath click
        /// </summary>
        /// <param name="param">Command parameter</param>
        private void EncryptCnfActivationSavePathClick(object param)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:EncryptCnfActivationSavePathClick:Start ");

            // A Windows Forms folder dialog; ShowNewFolderButton false limits the choice to
            // folders that already exist. Its description text is fixed, not localized.
            FolderBrowserDialog fbdEncrypt = new FolderBrowserDialog();
            fbdEncrypt.ShowNewFolderButton = false;
            fbdEncrypt.Description = "Select path to save encrypted configuration activation file.";
            DialogResult result = fbdEncrypt.ShowDialog();

            // Both OK and Yes count as acceptance; if the dialog is cancelled, the previous path
            // stays unchanged and no notification is raised.
            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                _encryptCnfActivationPath = fbdEncrypt.SelectedPath;
                this.OnPropertyChanged("EncryptCnfActivationFile");
            } 
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:EncryptCnfActivationSavePathClick:End ");
        }
        
        /// <summary>
        /// Encryption click
        /// </summary>
        /// <param name="param">Command parameter</param>
        private void EncryptClick(object param)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:EncryptClick:Start ");
            // The path is passed by ref, so the model can replace it. The view is notified only
            // when Encrypt returns true, so a change made on failure is not pushed to the view.
            if (_model.Encrypt(ref _encryptCnfActivationPath))
            {
                this.OnPropertyChanged("EncryptCnfActivationFile");
                System.Windows.MessageBox.Show(_model.LocalizeDictionary.GetLocalizeValue("EncryptionSucessful").Value,
                _model.LocalizeDictionary.GetLocalizeValue("Message").Value, MessageBoxButton.OK);
            }
            else
            {
                System.Windows.MessageBox.Show(_model.LocalizeDictionary.GetLocalizeValue("EncryptionFailed").Value,
                _model.LocalizeDictionary.GetLocalizeValue("ErrorMessage").Value, MessageBoxButton.OK);
            }
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:EncryptClick:End ");
        }

        /// <summary>
        /// Submit configuration Activation key click.
        /// </summary>
        /// <param name="param">Command parameter</param>
        private void SubmitCnfActivationKeyClick(object param)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:SubmitCnfActivationKeyClick:Start ");
            // A null or empty key only beeps: the model is not called and no message box appears.
            if (String.IsNullOrEmpty(_configurationActivationKey))
            {
                Console.Beep();
            }
            else if (_model.SubmitCnfActivationKey(_configurationActivationKey))
            {
                System.Windows.MessageBox.Show(_model.LocalizeDictionary.GetLocalizeValue("ActivationSucessful").Value,
                _model.LocalizeDictionary.GetLocalizeValue("Message").Value, MessageBoxButton.OK);
                // MessageBox.Show is modal, so the window closes only after the user dismisses the
                // success message.
                _model.CloseWindow();
            }
            else
            {
                System.Windows.MessageBox.Show(_model.LocalizeDictionary.GetLocalizeValue("ActivationFailed").Value,
                _model.LocalizeDictionary.GetLocalizeValue("ErrorMessage").Value, MessageBoxButton.OK);
            }
            
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:SubmitCnfActivationKeyClick:End ");
        }
        
        /// <summary>
        /// Import Activation key click.
        /// </summary>
        /// <param name="param">Command parameter</param>
        private void ImportActivationKeyClick(object param)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:ImportActivationKeyClick:Start ");

            // A Windows Forms open dialog limited to single .txt files.
            OpenFileDialog ofdOpenActivation = new OpenFileDialog();
            ofdOpenActivation.Title = "Select Activation Key File";
            ofdOpenActivation.DefaultExt = ".txt";
            ofdOpenActivation.Filter = "Text document (.txt)|*.txt";
            ofdOpenActivation.Multiselect = false;
            DialogResult result = ofdOpenActivation.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                TextReader tr = new StreamReader(ofdOpenActivation.FileName);
                // Only the first line is kept; for an empty file ReadLine returns null, and a
                // later submit then just beeps.
                _configurationActivationKey = tr.ReadLine();
                tr.Close();
                // Needed because the field was written directly, bypassing the property setter.
                this.OnPropertyChanged("ConfigurationActivationKey");                
            }           
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "OfflineActivationViewModel:ImportActivationKeyClick:End ");
        }

        
        /// <summary>
        /// Does nothing when no listener is attached; the name passed must match the property name
        /// exactly for bindings to refresh.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }  
}
