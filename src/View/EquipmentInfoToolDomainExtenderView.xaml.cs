/*
 * Code-behind for a plugin view whose list is sorted by clicking its column headers. SortClick
 * reads the sort property name from the clicked header's Tag. It removes the previous header's
 * arrow and sort, then adds a new sort description and a SortAdorner for the clicked header.
 * Clicking the same header again switches ascending to descending and back; clicking a different
 * header always starts ascending. SortAdorner draws a small triangle near the header's right edge
 * to show the current direction.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using Dradevio.Platform.Frameworks.Views;
using System.ComponentModel;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.View
{
    /// <summary>
    /// Interaction logic for View
    /// </summary>
    public partial class EquipmentInfoToolDomainExtenderView : PluginBaseView
    {
        /// <summary>
        /// The header and adorner currently showing the sort; both stay null until the first click,
        /// and SortClick always replaces them together.
        /// </summary>
        private GridViewColumnHeader _CurSortCol = null;
        private SortAdorner _CurAdorner = null;

        public class SortAdorner : Adorner
        {
            /// <summary>
            /// Both triangles are 10 wide and 5 tall: the ascending one has its flat side on top,
            /// the descending one has it at the bottom.
            /// </summary>
            static readonly Geometry _AscGeometry = Geometry.Parse("M 0,0 L 10,0 L 5,5 Z");
            static readonly Geometry _DescGeometry = Geometry.Parse("M 0,5 L 10,5 L 5,0 Z");

            private ListSortDirection _Direction;
            public ListSortDirection Direction
            {
                get => _Direction;
                private set => _Direction = value;
            }

            public SortAdorner(UIElement element, ListSortDirection dir) : base(element)
            {
                Direction = dir;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                base.OnRender(drawingContext);

                // The arrow is drawn 15 units in from the right edge and is 10 wide, so headers
                // narrower than 20 get no arrow at all.
                if (AdornedElement.RenderSize.Width < 20)
                {
                    return;
                }

                // For a 100 x 25 header the arrow's origin is (85, 10), so it spans x 85–95 and
                // sits vertically centred. Pop below undoes this transform.
                drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - 5) / 2));
                drawingContext.DrawGeometry(Brushes.Black, null,
                   Direction == ListSortDirection.Ascending ? _AscGeometry : _DescGeometry);
                drawingContext.Pop();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EquipmentInfoToolDomainExtenderView()
        {
            InitializeComponent();
		   
        }

        private void SortClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = sender as GridViewColumnHeader;
            string field = headerClicked.Tag as string;

            if (_CurSortCol != null)
            {
                AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);
                // Clearing first keeps at most one sort description active, so the list is never
                // sorted by two columns.
                deviceInfoListView.Items.SortDescriptions.Clear();
            }

            ListSortDirection dir = ListSortDirection.Ascending;
            // The direction flips only when the same header is already ascending, so a descending
            // header clicked again goes back to ascending.
            if (_CurSortCol == headerClicked && _CurAdorner.Direction == dir) dir = ListSortDirection.Descending;

            _CurSortCol = headerClicked;
            _CurAdorner = new SortAdorner(_CurSortCol, dir);
            AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
            deviceInfoListView.Items.SortDescriptions.Add(new SortDescription(field, dir));
        }
    }
}
