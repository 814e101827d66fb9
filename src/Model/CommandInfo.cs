/*
 * Plain bindable holder for one command entry: a caption and a parameter, the ICommand to run, and
 * a font family and size for display. It raises no change notifications, so values set after
 * binding are not pushed to the view.
 */
using System.Windows.Input;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public class CommandInfo
    {
        private string _caption;
        private string _parameter;
        private ICommand _selectCommand;
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
            }
        }
        public string Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                _parameter = value;
            }
        }
        /// <summary>
        /// Stays null until assigned; the class never creates a command itself.
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                return _selectCommand;
            }
            set
            {
                _selectCommand = value;
            }
        }
        /// <summary>
        /// Font Familt
        /// </summary>
        private string _fontFamily;
        public string FontFamily
        {
            get
            {
                return _fontFamily;
            }
            set
            {
                _fontFamily = value;
            }
        }
        /// <summary>
        /// Font Size
        /// </summary>
        private int _fontSize;
        /// <summary>
        /// Defaults to zero until set; nothing here checks the range.
        /// </summary>
        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }
    }
}
