/*
 * Holds one device's details for data binding and filters scanned or typed serial numbers before
 * storing them. A key-press command, created on first use, calls OnKeyPress, which on Return or
 * Tab pushes the entered text through the SerialNumber setter. That setter stores short serials as
 * they are, cuts a serial out of longer scanned codes, and otherwise keeps the old value. It is
 * the only setter that raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Command;


namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Model
{
    public class DeviceInfo : INotifyPropertyChanged
    {
        private string _serialNumber;
        private string _productName;
        private string _startUseDate;
        private string _maintenanceType;
        /// <summary>
        /// New devices can be deleted unless a caller sets this to false.
        /// </summary>
        private bool _isDeletable = true;
        public event PropertyChangedEventHandler PropertyChanged;
        KeyPressCommand _keyPressCommand = null;
        private string _connectionName;
        private string _modelName;
        private string _subSerialNumber;
        /// <summary>
        /// Key Press Command
        /// 2013/01/16
        /// </summary>
        public ICommand KeyPressCommand
        {
            get
            {
                // Built lazily and cached, so the handler is attached once and every binding gets
                // the same command instance.
                if (_keyPressCommand == null)
                {
                    _keyPressCommand = new KeyPressCommand();
                    _keyPressCommand.KeyPress += new KeyPress(OnKeyPress);
                }
                return _keyPressCommand;
            }
        }
        /// <summary>
        /// Property of SerialNumber.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                // Null, empty or unchanged input is ignored, with no notification.
                if (!string.IsNullOrEmpty(value) && _serialNumber != value)
                {
                    //Check for serial number format. 
                    // A scanned code of more than 20 characters may carry more data after the serial.
                    if (Regex.IsMatch(value, @"^[A-Z0-9]{4,}-{1}[A-Z0-9]{4,5}$") || (value.Length > 20 && Regex.IsMatch(value, @"^[A-Z0-9]{4,}-{1}[A-Z0-9]{4,5}")))
                    {
                        // Only 9- or 10-character values are stored directly, e.g. ABCD-12345 (10)
                        // or ABCD-1234 (9). ABCDE-12345 passes the pattern, but it has 11
                        // characters and is not over 20, so it falls to the last else and is not
                        // stored.
                        if (value.Length == 10 || value.Length == 9)
                        {
                            _serialNumber = value;
                            //code to handle change notification 
                            OnPropertyChanged("SerialNumber");
                        }
                        else
                        {
                            // For long codes starting with 010, the serial is the four characters
                            // before the first hyphen and what follows it. The five-character test
                            // comes first because the four-character pattern also matches five
                            // characters. Example: 010ABCD-12345ZZZZZZZZZ (22 characters) has its
                            // hyphen at 7, so Substring(3, 10) gives ABCD-12345. The hyphen is at
                            // index 4 or later, because the pattern checked above needs at least
                            // four letters or digits before it.
                            if (value.Length > 20 && Regex.IsMatch(value, @"^010") && Regex.IsMatch(value, @"-{1}[A-Z0-9]{5}"))
                            {
                                var hyphenIndex = value.IndexOf('-');
                                _serialNumber = value.Substring(hyphenIndex - 4, 10);
                                OnPropertyChanged("SerialNumber");
                            }
                            else if (value.Length > 20 && Regex.IsMatch(value, @"^010") && Regex.IsMatch(value, @"-{1}[A-Z0-9]{4}"))
                            {
                                var hyphenIndex = value.IndexOf('-');
                                _serialNumber = value.Substring(hyphenIndex - 4, 9);
                                OnPropertyChanged("SerialNumber");
                            }
                            else
                            {
                                // The value is rejected, but the notification is still raised, so
                                // bound views read back the previous serial number instead of
                                // keeping the rejected text.
                                OnPropertyChanged("SerialNumber");
                            }
                        }
                    }
                    else
                    {
                        OnPropertyChanged("SerialNumber");
                    }
                }
            }
        }
        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
            }
        }

        public string StartUseDate
        {
            get
            {
                return _startUseDate;
            }
            set
            {
                _startUseDate = value;
            }
        }

        public string MaintenanceType
        {
            get
            {
                return _maintenanceType;
            }
            set
            {
                _maintenanceType = value;
            }
        }
        /// <summary>
        /// True when a maintenance type is set, that is, when it is neither null nor empty.
        /// </summary>
        public bool HasMaintenenceInfo
        {
            get
            {
                if (string.IsNullOrEmpty(_maintenanceType))
                    return false;
                else
                    return true;
            }
        }
        public bool IsDeletable
        {
            get
            {
                return _isDeletable;
            }
            set
            {
                _isDeletable = value;
            }
        }
        public string ConnectionName
        {
            get
            {
                return _connectionName;
            }
            set
            {
                _connectionName = value;
            }
        }
        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }
        }
        /// <summary>
        /// Sub serial number
        /// </summary>
        public string SubSerialNumber
        {
            get
            {
                return _subSerialNumber;
            }
            set
            {
                _subSerialNumber = value;
            }
        }
        /// <summary>
        /// Method to handle the onpropertychange.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            // verify that someone is listening for event...
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Method to handle the key press event.
        /// 2013/01/16
        /// </summary>
        void OnKeyPress(object sender, ref Boolean handled, Object cmdParm, int selLength)
        {

            // The sender is cast to a WPF Key. Only Return and Tab commit the text passed as the
            // command parameter and set handled to true; other keys are left unhandled.
            Key key = (Key)sender;
            if (key == Key.Return || key == Key.Tab)
            {
                SerialNumber = (String)cmdParm;
                handled = true;
            }

        }
    }
}
