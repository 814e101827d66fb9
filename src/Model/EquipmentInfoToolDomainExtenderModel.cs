/*
 * Acts as a maintenance item and domain extender for an equipment information tool. The
 * constructor loads setting-mode entries from ItemInfoData and then, for Operation/TILE and
 * Maintenance/TILE entries, marks every small level to send an alternate setting request that
 * carries its large, middle and small IDs parsed from hex. GetItemInfo filters the loaded entries
 * by mode and layout, and GetItemView builds one item view model per requested item, keeping both
 * in lists. SettingCompleted reports completion to the tile layout manager of the attached domain
 * model and clears those lists, so AttachDomainModel must run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Platform.Frameworks.Views;
using Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain;
using Dradevio.Platform.CommonResources.PluginBases;
using Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using SettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode;
using LayoutType = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType;
using SelectLevel = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SelectLevel;
using SystemConfigSettingMode = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SettingMode;
using SystemConfigLayoutType = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.LayoutType;
using CoreSettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.SettingMode;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    /// <summary>
    /// Provides access to the method prototype of the device information model data.
    /// </summary>
    public class EquipmentInfoToolDomainExtenderModel : IMaintenanceItem, IDomainExtender
    {
        #region "Private Member"

        /// <summary>
        /// Set by AttachDomainModel and reset to null by DetachDomainModel; SettingCompleted
        /// dereferences it, so it must be attached when that runs.
        /// </summary>
        private IDomainModel _domainModel;
        /// <summary>
        /// Loaded once in the constructor and changed in place by FormatSettingRequestMessage;
        /// GetItemInfo only filters it.
        /// </summary>
        List<CoreSettingMode> _listSettingMode;
        ItemInfoData _ItemInfoData = null;
        /// <summary>
        /// Appended by GetItemView and emptied by SettingCompleted, kept in step with
        /// _ItemViewModelList.
        /// </summary>
        List<IItemInfo> _ItemInfoList = null;
        List<EquipmentInfoToolDomainExtenderItemViewModel> _ItemViewModelList = null;

        /// <summary>
        /// Supplies the localize dictionary at construction; it must not be null.
        /// </summary>
        DomainExtenderBase _domainExtenderBase = null;

        #endregion

        #region "Constructor"

        /// <summary>
        /// The order matters: _listSettingMode has to be filled before FormatSettingRequestMessage
        /// walks it, so the entries callers later get from GetItemInfo already carry their
        /// alternate requests.
        /// </summary>
        public EquipmentInfoToolDomainExtenderModel(DomainExtenderBase extenderBase)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:EquipmentInfoToolDomainExtenderModel:Start ", null);
            _domainExtenderBase = extenderBase;
            _ItemInfoList = new List<IItemInfo>();
            _ItemInfoData = new ItemInfoData();
            _ItemViewModelList = new List<EquipmentInfoToolDomainExtenderItemViewModel>();
            _listSettingMode = _ItemInfoData.GetItemInfo();
            _localizedDictionary = _domainExtenderBase.GetLocalizeDictionary();
            FormatSettingRequestMessage();
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:EquipmentInfoToolDomainExtenderModel:End ", null);
        }
        #endregion

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <param name="pSettingMode">Target Setting Mode</param>
        /// <param name="pLayoutType">Target Layout Type</param>
        /// <returns>list of SettingMode</returns>
        public List<CoreSettingMode> GetItemInfo(SettingMode pSettingMode, LayoutType pLayoutType)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetItemInfo:Start ", null);
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetItemInfo:End ", null);
            // Mode and Type.Type are mapped to this namespace's enums by numeric value, and an
            // entry is kept only when both match. For example, an entry whose Mode has the numeric
            // value of Maintenance and whose layout is TILE is returned for (Maintenance, TILE);
            // if nothing matches, the list is empty. The end log is written before the query runs.
            return _listSettingMode.Where(c => (SettingMode)Enum.ToObject(typeof(SettingMode), c.Mode) == pSettingMode && (LayoutType)Enum.ToObject(typeof(LayoutType), c.Type.Type) == pLayoutType).ToList();
        }

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <param name="iteminfo">Target Item Information</param>
        /// <returns>PluginBaseView</returns>
        public PluginBaseView GetItemView(IItemInfo iteminfo)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetItemView:Start ", null);
            PluginBaseView itemView = null;
            // The view model gets a reference to this model along with the item.
            EquipmentInfoToolDomainExtenderItemViewModel item = new EquipmentInfoToolDomainExtenderItemViewModel(iteminfo, this);
            itemView = item.GetItemView();
            // Nothing is deduplicated, so requesting a view for the same item twice stores it
            // twice until SettingCompleted clears the lists.
            _ItemInfoList.Add(iteminfo);
            _ItemViewModelList.Add(item);
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetItemView:End ", null);
            return itemView;
        }

        #region IDomainExtender Members

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <param name="domainModel">Interface definition source ID</param>
        /// <returns>bool</returns>
        public bool AttachDomainModel(IDomainModel domainModel)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:AttachDomainModel:Start ", null);
            // Any model attached before is replaced without checks.
            _domainModel = domainModel;
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:AttachDomainModel:End ", null);
            return true;
        }

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <param name="domainModel">Interface definition source ID</param>
        /// <returns>bool</returns>
        public bool DetachDomainModel(IDomainModel domainModel)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:DetachDomainModel:Start ", null);
            // The argument is ignored; the field is cleared whichever model is passed.
            _domainModel = null;
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:DetachDomainModel:End ", null);
            return true;
        }

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <returns>PluginBaseView</returns>
        public PluginBaseView GetPluginBaseView()
        {
            // Returns null, matching HasPluginBaseView returning false.
            return null;
        }

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <returns>list of Type</returns>
        public Type[] GetRequireCategoryInterface()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetRequireCategoryInterface:Start ", null);
            List<Type> requireInterfaceList = new List<Type>();
            // This interface is the only one declared as required.
            requireInterfaceList.Add(typeof(IMaintenanceDomainMessageManageInterface));
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:GetRequireCategoryInterface:End ", null);
            return requireInterfaceList.ToArray();
        }

        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        public bool HasPluginBaseView()
        {
            // Callers are told there is no base view, so GetPluginBaseView's null is expected.
            return false;
        }

        #endregion

        #region "private Method "

         /// <summary>
        /// FormatSettingRequestMessage
        /// </summary>
        /// <returns>void</returns>
        private void FormatSettingRequestMessage()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:FormatSettingRequestMessage:Start ", null);
            foreach (CoreSettingMode itemSetting in _listSettingMode)
            {
                // Unlike GetItemInfo, the match here goes through ToString and Enum.Parse, so a
                // value matches by name (or by numeric string). A value that has no counterpart
                // name in SettingMode or LayoutType makes Enum.Parse throw, which stops the
                // constructor.
                if (((SettingMode)Enum.Parse(typeof(SettingMode), itemSetting.Mode.ToString()) == SettingMode.Operation) && ((LayoutType)Enum.Parse(typeof(LayoutType), itemSetting.Type.Type.ToString()) == LayoutType.TILE ))
                {
                    // Each large level is handled, and the IDs collected below form the
                    // SelectLevelID of each request.
                    foreach (LargeLevel largeLevel in itemSetting.Type.ListLargeLevel)
                    {
                        // The first two characters (a prefix such as "0x") are dropped and the
                        // rest is read as hex: "0x1A" becomes "1A", which is 26. A string shorter
                        // than two characters throws ArgumentOutOfRangeException, non-hex text
                        // throws FormatException, and a value above FFFFFFFF throws
                        // OverflowException.
                        uint selLargeLevelID = Convert.ToUInt32(largeLevel.LargeLevelID.Substring(2), 16);
                        foreach (MidLevel midLevel in largeLevel.MidLevelList)
                        {
                            // Parsed once per middle level and reused for every small level
                            // beneath it.
                            uint selMiddleLevelID = Convert.ToUInt32(midLevel.MiddleLevelID.Substring(2), 16);
                            foreach (SmallLevel smallLevel in midLevel.SmallLevelList)
                            {
                                // Each small level gets its own request object holding the three
                                // IDs of its own path, so no requests are shared between levels.
                                uint selSmallLevelID = Convert.ToUInt32(smallLevel.SmallLevelID.Substring(2), 16);
                                // Create and set alternative request.
                                smallLevel.SendAlternateRequest = SendAlternativeRequest.Yes;

                                // Give alternative request a chance to be processed by the domain.
                                smallLevel.AlternateRequestData = new SettingRequestData
                                {
                                    SettingMode = SystemConfigSettingMode.Operation,
                                    LayoutType = SystemConfigLayoutType.TILE,
                                    TargetLevel = STLevel.ST_NONE,
                                    TargetLevelID = null,
                                    SelectLevel = SelectLevel.SENDLEVEL,
                                    SelectLevelID = new SelectLevelID
                                    {
                                        LargeLevel = selLargeLevelID,
                                        MiddleLevel = selMiddleLevelID,
                                        SmallLevel = selSmallLevelID
                                    }
                                };
                            }

                        }
                    }
                }
                else if (((SettingMode)Enum.Parse(typeof(SettingMode), itemSetting.Mode.ToString()) == SettingMode.Maintenance) && ((LayoutType)Enum.Parse(typeof(LayoutType), itemSetting.Type.Type.ToString()) == LayoutType.TILE))
                {
                    // This mirrors the Operation branch and differs only in the SettingMode it
                    // writes into the request. Entries with any other mode, or with a non-TILE
                    // layout, are left unchanged.
                    foreach (LargeLevel largeLevel in itemSetting.Type.ListLargeLevel)
                    {
                        // Same prefix-stripping hex parse as the Operation branch, so "0x1A"
                        // yields 26 and the same exceptions apply.
                        uint selLargeLevelID = Convert.ToUInt32(largeLevel.LargeLevelID.Substring(2), 16);
                        foreach (MidLevel midLevel in largeLevel.MidLevelList)
                        {
                            uint selMiddleLevelID = Convert.ToUInt32(midLevel.MiddleLevelID.Substring(2), 16);
                            foreach (SmallLevel smallLevel in midLevel.SmallLevelList)
                            {
                                // The small-level ID completes the large/middle/small triple that
                                // goes into this level's SelectLevelID.
                                uint selSmallLevelID = Convert.ToUInt32(smallLevel.SmallLevelID.Substring(2), 16);
                                // Create and set alternative request.
                                smallLevel.SendAlternateRequest = SendAlternativeRequest.Yes;

                                // Give alternative request a chance to be processed by the domain.
                                smallLevel.AlternateRequestData = new SettingRequestData
                                {
                                    SettingMode = SystemConfigSettingMode.Maintenance,
                                    LayoutType = SystemConfigLayoutType.TILE,
                                    TargetLevel = STLevel.ST_NONE,
                                    TargetLevelID = null,
                                    SelectLevel = SelectLevel.SENDLEVEL,
                                    SelectLevelID = new SelectLevelID
                                    {
                                        LargeLevel = selLargeLevelID,
                                        MiddleLevel = selMiddleLevelID,
                                        SmallLevel = selSmallLevelID
                                    }
                                };
                            }

                        }
                    }
                }
            }
            // Once this runs, every Operation and Maintenance TILE small level has
            // SendAlternateRequest set to Yes.
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:FormatSettingRequestMessage:End ", null);

        }
        #endregion
        /// <summary>
        /// Define Maintenance Interface
        /// </summary>
        /// <returns>void</returns>
        public void SettingCompleted()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:SettingCompleted:Start ", null);
            // Throws if no domain model is attached, because _domainModel is null after
            // DetachDomainModel or before AttachDomainModel.
            ITileStyleLayoutManage TileStyleLayoutManage = _domainModel.QueryInterface<ITileStyleLayoutManage>();
            // Passes ST_NONE with ID 0, the same no-target level used as TargetLevel in the
            // alternate requests.
            TileStyleLayoutManage.SettingCompleted(STLevel.ST_NONE, 0);
            // The lists are cleared only after the layout manager has been notified, so the next
            // round of GetItemView calls starts empty.
            _ItemInfoList.Clear();
            _ItemViewModelList.Clear();
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.INFO, 3, "", "EquipmentInfoToolDomainExtenderModel:SettingCompleted:End ", null);
        }


        // The localize dictionary providing localized strings.
        ILocalizeDictionary _localizedDictionary;
        // Gets the localize dictionary providing localized strings
        public ILocalizeDictionary LocalizedDictionary
        {
            // Set from the extender base in the constructor; the setter can replace it later.
            get { return _localizedDictionary; }
            set { _localizedDictionary = value; }
        }


    }
}
