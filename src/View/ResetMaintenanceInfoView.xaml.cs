/*
 * Code-behind for a window whose layout comes from XAML. Its constructor only loads that markup,
 * and nothing here sets a data context or adds behaviour.
 */
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using Dradevio.Platform.Frameworks.Views;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.View
{
    /// <summary>
    /// Interaction logic for View
    /// </summary>
    public partial class ResetMaintenanceInfoView : Window
    {
       /// <summary>
        /// Constructor.
        /// </summary>
        public ResetMaintenanceInfoView()
        {
            InitializeComponent();		    
        }
    }
}
