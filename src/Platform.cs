using System.Linq.Expressions;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using System.Windows.Controls;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender
{
    /// <summary>
    /// Static access to the host platform and logger, assigned by the host before use.
    /// </summary>
    static class Platform
    {
        private static IPlatformAccessor _platform;
        private static ILoggerAccessor _logaccessor;

        internal static IPlatformAccessor Instance { get { return _platform; }
            set 
            { 
                _platform = value; 
            } 
        }
        
        internal static ILoggerAccessor Loginstance { get { return _logaccessor; }
            set 
            {
                _logaccessor = value; 
            } 
        }
        /// <summary>
        /// Method to set/get the standard log.
        /// </summary>
        internal static IStandardLog Logger 
        { 
          get 
          { 
              return Loginstance.GetStandardLog(Plugin.Instance);
          } 
        }
       

    }

    
}
