/*
 * Backs the offline activation screen. It reads its labels and button captions from the parent
 * view model's localized dictionary, and passes encryption, key submission and window closing
 * straight to that parent. Captions are fetched once, in the constructor, while LocalizeDictionary
 * is read from the parent on each access. The parent is the only state this class depends on, and
 * every action goes through it.
 */
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    class OfflineActivationModel
    {
        private EquipmentInfoToolDomainExtenderItemViewModel _parentModel;

        private LocalizeInfo _CaptionImport;

        private LocalizeInfo _CaptionEncrypt;

        private LocalizeInfo _SelectLicFile;

        private LocalizeInfo _SelectCnfActivationFile;

        private LocalizeInfo _SelectEncrptedFilePath;

        private LocalizeInfo _CaptionReturn;

        private LocalizeInfo _TabHeader1;

        private LocalizeInfo _TabHeader2;

        private LocalizeInfo _Submit;

        public ILocalizeDictionary LocalizeDictionary
        {
            get { return _parentModel.LocalizedDictionary; }
        }

        public LocalizeInfo CaptionImport { get { return _CaptionImport; } set { _CaptionImport = value; } }

        public LocalizeInfo CaptionEncrypt { get { return _CaptionEncrypt; } set { _CaptionEncrypt = value; } }
        
        public LocalizeInfo SelectLicFile { get { return _SelectLicFile; } set { _SelectLicFile = value; } }
        
        public LocalizeInfo SelectCnfActivationFile { get { return _SelectCnfActivationFile; } set { _SelectCnfActivationFile = value; } }

        public LocalizeInfo SelectEncrptedFilePath { get { return _SelectEncrptedFilePath; } set { _SelectEncrptedFilePath = value; } }
        
        public LocalizeInfo CaptionReturn { get { return _CaptionReturn; } set { _CaptionReturn = value; } }

        public LocalizeInfo TabHeader1 { get { return _TabHeader1; } set { _TabHeader1 = value; } }

        public LocalizeInfo TabHeader2 { get { return _TabHeader2; } set { _TabHeader2 = value; } }

        public LocalizeInfo Submit { get { return _Submit; } set { _Submit = value; } }


        public OfflineActivationModel(EquipmentInfoToolDomainExtenderItemViewModel model)
        {
            // The parent must be stored before InitializeLocalization runs, since every lookup
            // goes through its LocalizedDictionary. A null model or dictionary makes construction
            // fail.
            _parentModel = model;
            InitializeLocalization();
        }

        /// <summary>
        /// Initialize the contents after localization.
        /// </summary>
        private void InitializeLocalization()
        {
            // Each caption is fetched by a fixed resource key. SelectCnfActivationFile uses the
            // key SelectCnfFile and SelectEncrptedFilePath uses EncryptFilePath, so those property
            // and key names differ.
            CaptionEncrypt = _parentModel.LocalizedDictionary.GetLocalizeValue("Encrypt");
            CaptionImport = _parentModel.LocalizedDictionary.GetLocalizeValue("ImportActivationKey");
            SelectLicFile = _parentModel.LocalizedDictionary.GetLocalizeValue("SelectLicFile");
            SelectCnfActivationFile = _parentModel.LocalizedDictionary.GetLocalizeValue("SelectCnfFile");
            SelectEncrptedFilePath = _parentModel.LocalizedDictionary.GetLocalizeValue("EncryptFilePath");
            CaptionReturn = _parentModel.LocalizedDictionary.GetLocalizeValue("Return");
            TabHeader1 = _parentModel.LocalizedDictionary.GetLocalizeValue("TabHeader1");
            TabHeader2 = _parentModel.LocalizedDictionary.GetLocalizeValue("TabHeader2");
            Submit = _parentModel.LocalizedDictionary.GetLocalizeValue("Submit");
        }
        /// <summary>
        /// Close the window.
        /// </summary>
        internal void CloseWindow()
        {
            _parentModel.CloseAllWindows();
        }
        /// <summary>
        /// Method to Encrypt
        /// </summary>
        internal bool Encrypt(ref string _encryptCnfActivationPath)
        {
            // The path is passed by ref, so whatever the parent writes into it comes back to the
            // caller; the result is the parent's success flag unchanged.
            if (_parentModel.Encrypt(ref _encryptCnfActivationPath))
            {
                return true;
            }
            else
                return false;
        }

        internal bool SubmitCnfActivationKey(string _configurationActivationKey)
        {
            // Returns the parent's result as is; the key is not checked here.
            if (_parentModel.SubmitCnfActivationKey(_configurationActivationKey))
            {
                return true;
            }
            else
                return false;
        }
    }
}
