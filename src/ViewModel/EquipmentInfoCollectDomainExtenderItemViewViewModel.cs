/*
 * Backs a WPF view of an equipment's registered devices. Read-only properties forward captions,
 * license state and the stored install and activation dates from the wrapped model, and five
 * lazily built commands route button presses to model operations. The constructor subscribes to
 * the model's PropertyChanged and re-publishes only DeviceInfoList changes. After install
 * completion and activation it raises its own notifications. Install completion has to come first,
 * because CanActivate is true only once an install date is stored. The constructor and each method
 * write a start and an end log entry.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.View;
using Dradevio.Platform.Frameworks.Infos;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel
{
    public class EquipmentInfoCollectDomainExtenderItemViewViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor, and every forwarding property reads through it. A null
        /// model fails at the event subscription in the constructor.
        /// </summary>
        private EquipmentInfoToolDomainExtenderItemViewModel _model;

        #region ICommand

        /// <summary>
        /// Each command field starts null and is created on the first read of its ICommand
        /// property, then reused, so bindings get the same instance every time.
        /// </summary>
        private RelayCommand _OnInstallCompleted;
        private RelayCommand _OnActivation;
        private RelayCommand _OnDeleteRegisteredInfo;
        private RelayCommand _OnResetMaintenanceInfo;
        private RelayCommand _OnClose;

        #endregion

        #region プロパティ：設置完了ボタンの表示、非表示判断

        /// <summary>
        /// When this is false, both date properties return empty strings and both button-state
        /// properties return false.
        /// </summary>
        public bool LicenseExists
        {
            get { return _model.LicenseExists; }
        }

        #endregion

        #region プロパティ：言語情報

        /// <summary>
        /// このプロパティは、設置完了ボタンの表示キー値を保持し、Viewをバインドするプロパティです。
        /// </summary>
        public LocalizeInfo CaptionInstallCompleted
        {
            // The caption and header properties pass the model's LocalizeInfo through unchanged.
            // This class raises no change notice for them, so the view sees new values only when
            // it reads them again.
            get { return _model.CaptionInstallCompleted; }
        }

        public LocalizeInfo CaptionActivation
        {
            get { return _model.CaptionActivation; }
        }

        public LocalizeInfo CaptionReset
        {
            get { return _model.CaptionReset; }
        }

        public LocalizeInfo CaptionDelete
        {
            get { return _model.CaptionDelete; }
        }

        public LocalizeInfo CaptionReturn
        {
            get { return _model.CaptionReturn; }
        }

        public LocalizeInfo HeaderSerialNumber
        {
            get { return _model.HeaderSerialNumber; }
        }

        public LocalizeInfo HeaderProductName
        {
            get { return _model.HeaderProductName; }
        }

        public LocalizeInfo HeaderStartUseDate
        {
            get { return _model.HeaderStartUseDate; }
        }

        public LocalizeInfo TitleInformation
        {
            get { return _model.TitleInformation; }
        }

        #endregion

        #region プロパティ：デバイス情報

        /// <summary>
        /// Starts as an empty collection of its own. Until the model reports a DeviceInfoList
        /// change, the view shows this empty list rather than the model's.
        /// </summary>
        private ObservableCollection<DeviceInfo> _deviceInfoList = new ObservableCollection<DeviceInfo>();
        public ObservableCollection<DeviceInfo> DeviceInfoList
        {
            get
            {
                return _deviceInfoList;
            }
            set
            {
                // The setter swaps the field without raising PropertyChanged, so a bound view
                // keeps the collection it already holds.
                _deviceInfoList = value;
            }
        }

        #endregion

        #region プロパティ：設置完了日

        /// <summary>
        /// 設置完了日
        /// </summary>
        public string InstallCompletedDate
        {
            //設置完了日作成プロパティー
            get
            {
                // Without a license, the stored date is reported as an empty string.
                if (LicenseExists)
                {
                    return _model.EquipmentInfoToolData.InstallCompletedDate;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 設置完了日押しボタン可能判断
        /// </summary>
        public bool IsInstallCompletionNeeded
        {
            get
            {
                // True only while licensed and no install date is stored. Once InstallComplete
                // stores the date, this turns false.
                return (LicenseExists && string.IsNullOrEmpty(_model.EquipmentInfoToolData.InstallCompletedDate));
            }
        }

        #endregion

        #region プロパティ：アクティベーション日

        /// <summary>
        /// アクティベーション押しボタン可能判断
        /// </summary>
        public bool CanActivate
        {
            get
            {
                // For a licensed device this is the opposite of IsInstallCompletionNeeded.
                // Licensed with a stored date gives true, and unlicensed gives false for both
                // properties.
                return (LicenseExists && !string.IsNullOrEmpty(_model.EquipmentInfoToolData.InstallCompletedDate));
            }
        }

        /// <summary>
        /// アクティベーション日
        /// </summary>
        public string ActivationDate
        {
            //アクティベーション日作成プロパティー
            get
            {
                return LicenseExists ? _model.EquipmentInfoToolData.ActivationDate : string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// 設置完了処理
        /// </summary>
        public ICommand OnInstallCompleted
        {
            get
            {
                // The command is built without a predicate, so CanExecute always returns true and
                // the command itself never blocks a press.
                if (_OnInstallCompleted == null)
                    _OnInstallCompleted = new RelayCommand((param) => InstallComplete(param));
                return _OnInstallCompleted;
            }
        }

        /// <summary>
        /// アクティベーション処理
        /// </summary>
        public ICommand OnActivation
        {
            get
            {
                if (_OnActivation == null)
                    _OnActivation = new RelayCommand((param) => Activate(param));
                return _OnActivation;
            }
        }

        /// <summary>
        /// 選択デバイス情報削除
        /// </summary>
        public ICommand OnDeleteRegisteredInfo
        {
            get
            {
                if (_OnDeleteRegisteredInfo == null)
                    _OnDeleteRegisteredInfo = new RelayCommand((param) => DeleteRegisteredInfo(param));
                return _OnDeleteRegisteredInfo;
            }
        }

        /// <summary>
        /// 消耗品交換回数のリセット
        /// </summary>
        public ICommand OnResetMaintenanceInfo
        {
            get
            {
                if (_OnResetMaintenanceInfo == null)
                    _OnResetMaintenanceInfo = new RelayCommand((param) => ResetMaintenanceInfo(param));
                return _OnResetMaintenanceInfo;
            }
        }

        /// <summary>
        /// Close処理
        /// </summary>
        public ICommand OnClose
        {
            get
            {
                if (_OnClose == null)
                    _OnClose = new RelayCommand((param) => Close(param));
                return _OnClose;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model"></param>
        public EquipmentInfoCollectDomainExtenderItemViewViewModel(EquipmentInfoToolDomainExtenderItemViewModel model)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Constructor:Start ", null);
            _model = model;
            // From this point on, changes the model reports for DeviceInfoList flow into this view
            // model's own DeviceInfoList property.
            _model.PropertyChanged += new PropertyChangedEventHandler(model_PropertyChanged);
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Constructor:End ", null);
        }

        /// <summary>
        /// ModelのPropertyChangedイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:model_PropertyChanged:Start ", null);
            // Only DeviceInfoList is relayed, and every other model property change is ignored
            // here.
            if (e.PropertyName == "DeviceInfoList")
            {
                // The field takes the model's collection instance itself. Later in-place changes
                // to that collection reach the view through the collection's own notifications.
                _deviceInfoList = _model.DeviceInfoList;
                OnPropertyChanged("DeviceInfoList");
            }
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:model_PropertyChanged:End ", null);
        }

        #region PropertyChangedの実装

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 設置完了処理
        /// </summary>
        /// <param name="param"></param>
        internal void InstallComplete(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:InstallComplete:Start ", null);
            // Stores the current local date as year, month and day text. In the format string, "/"
            // is replaced by the current culture's date separator.
            _model.EquipmentInfoToolData.InstallCompletedDate = DateTime.Now.ToString("yyyy/MM/dd");
            // The date is set on the model's data before this call, so the update works with the
            // new value.
            _model.UpdateEquipmentInfoToolData();
            // These three notices refresh the date text and both button states. When licensed,
            // IsInstallCompletionNeeded turns false and CanActivate turns true.
            OnPropertyChanged("InstallCompletedDate");
            OnPropertyChanged("IsInstallCompletionNeeded");
            OnPropertyChanged("CanActivate");
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:InstallComplete:End ", null);
        }

        /// <summary>
        /// アクティベーション処理
        /// </summary>
        /// <param name="param"></param>
        internal void Activate(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Activate:Start ", null);
            // ActivationDate is announced right after this call returns, so the view shows
            // whatever date the model has stored by then.
            _model.InitializeActivationWindow();
            OnPropertyChanged("ActivationDate");
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Activate:End ", null);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="param"></param>
        private void DeleteRegisteredInfo(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:DeleteRegisteredInfo:Start ", null);
            // The command parameter goes straight to the model. No notice is raised here, so the
            // list refreshes only if the model raises DeviceInfoList.
            _model.DeleteRegisteredInfo(param);
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:DeleteRegisteredInfo:End ", null);
        }

        /// <summary>
        /// 消耗品交換回数のリセット
        /// </summary>
        /// <param name="param"></param>
        internal void ResetMaintenanceInfo(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:ResetMaintenanceInfo:Start ", null);
            // Like delete, this passes the parameter to the model and raises no notice of its own.
            _model.InitResetMaintenanceInfo(param);
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:ResetMaintenanceInfo:End ", null);
        }

        /// <summary>
        /// Closeボタン押下。
        /// </summary>
        /// <param name="param"></param>
        internal void Close(object param)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Close:Start ", null);
            // Asks an OK/Cancel question using the localized CloseMessage text and the Question
            // caption. Only OK calls DeletePage; Cancel or dismissing the box leaves the page in
            // place.
            if (MessageBox.Show(_model.LocalizedDictionary.GetLocalizeValue("CloseMessage").Value, _model.LocalizedDictionary.GetLocalizeValue("Question").Value, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                _model.DeletePage();
            }
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:Close:End ", null);
        }



        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <param name="pPropertyName">プロパティ名</param>
        private void OnPropertyChanged(string pPropertyName)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:OnPropertyChanged:Start ", null);
            // With no subscribers the event is null, and this check makes the call do nothing.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.WRITE_LOG, 3, "", "EquipmentInfoCollectDomainExtenderItemViewViewModel:OnPropertyChanged:End ", null);
        }

        #endregion
    }
}
