/*
 * Builds the button list for a reset-maintenance dialog, based on the model's maintenance type.
 * For type readingcount there is a single Reset button. For any other type there is one button per
 * available channel, each captioned from the localization key "Reset_" plus the channel name. A
 * Cancel button is always appended last. Every button's command calls OnSelect, which uses the
 * button's parameter string to decide which model method to call.
 */
using System;
using System.Collections.Generic;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command;
using Dradevio.Platform.Frameworks.Creators;
using System.Windows.Controls;
using Dradevio.Platform.Frameworks.Infos;
using Platform.Logger;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel
{
    public class ResetMaintenanceInfoViewModel
    {
        /// <summary>
        /// Chosen once in the constructor from the maintenance type; it is the dialog's message
        /// text.
        /// </summary>
        private LocalizeInfo _caption;
        private ResetMaintenanceInfoModel _model;
        private List<CommandInfo> _commandList = new List<CommandInfo>();

        /// <summary>
        /// Gets/Sets Caption 
        /// </summary>
        public LocalizeInfo Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// Gets/Sets CommandList 
        /// </summary>
        public List<CommandInfo> CommandList
        {
            get { return _commandList; }
            set { _commandList = value; }
        }

        public LocalizeInfo Title
        {
            get
            {                
                // Returns the whole LocalizeInfo rather than just its Value, so the view can also
                // use its font data.
                return _model.LocalizeDictionary.GetLocalizeValue("Title_ResetMaintenanceInfo");
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">Model</param> 
        public ResetMaintenanceInfoViewModel(ResetMaintenanceInfoModel model)
        {
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "ResetMaintenanceInfoViewModel:Constructor:Start ");
            _model = model;
            // Trimmed and lower-cased before comparing, so " ReadingCount " also takes this
            // branch.
            if (model.MaintenanceType.Trim().ToLower() == "readingcount")
            {
                _caption = _model.LocalizeDictionary.GetLocalizeValue("ResetMessage_Regius");
                // The parameter "Reset" is what routes this button to ResetRegius in OnSelect.
                _commandList.Add( new CommandInfo() {Caption = _model.LocalizeDictionary.GetLocalizeValue("Reset").Value, Parameter = "Reset",
                    FontFamily = _model.LocalizeDictionary.GetLocalizeValue("Reset").FontName,
                    FontSize = _model.LocalizeDictionary.GetLocalizeValue("Reset").FontSize, 
                    SelectCommand= new RelayCommand((param) => OnSelect(param)) });
            }
            else
            {
                _caption = _model.LocalizeDictionary.GetLocalizeValue("ResetMessage_AGIBox");
                // For channels A and B the buttons are Reset_A, Reset_B and then Cancel; with no
                // channels, only Cancel is shown.
                foreach (string channel in model.ChannelsAvailable)
                 {
                    _commandList.Add(new CommandInfo()
                    {
                        Caption = _model.LocalizeDictionary.GetLocalizeValue("Reset_" + channel).Value,
                        FontFamily = _model.LocalizeDictionary.GetLocalizeValue("Reset_" + channel).FontName,
                        FontSize = _model.LocalizeDictionary.GetLocalizeValue("Reset_" + channel).FontSize,
                        Parameter = channel,
                        SelectCommand = new RelayCommand((param) => OnSelect(param))
                    });
                }
            }

            // Added in both branches. Unlike the other buttons, it sets no font family or size.
            _commandList.Add(new CommandInfo()
            {
                Caption = _model.LocalizeDictionary.GetLocalizeValue("Cancel").Value,
                Parameter = "Cancel",               
                SelectCommand = new RelayCommand((param) => OnSelect(param))
            });
            Logger.Log(LogLevel.DEV, LogCategory.TRACE, string.Empty, "ResetMaintenanceInfoViewModel:Constructor:End ");
        }
        /// <summary>
        /// Selection Method for reset button
        /// </summary>
        ///<param name="param">Command Parameter</param>
        public void OnSelect(Object param)
        {
            // Dispatch compares param.ToString(), so a channel named exactly Reset or Cancel takes
            // those branches instead of ResetAGIBox.
            if (param.ToString() == "Reset")
            {
                _model.ResetRegius();
            }
            else if (param.ToString() == "Cancel")
            {
                _model.Close();
            }
            else
            {
                // Any other parameter is treated as a channel name and passed on as the original
                // object, not as its string form.
                _model.ResetAGIBox(param);
            }
           
        }
    }    
}
