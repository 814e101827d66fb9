/*
 * Static access point for the plugin's platform and logger accessors, which are assigned through
 * the setters. Logger asks LoggerAccessor for the standard log of Plugin.Instance on every read.
 * LoggerAccessor must therefore be set before any logging, including the logging in the model
 * constructors.
 */
using System.Linq.Expressions;
using Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.ViewModel;
using System.Windows.Controls;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender
{
    static class Platform
    {
        private static IPlatformAccessor _platform;
        private static ILoggerAccessor _loggerAccessor;

        internal static IPlatformAccessor Instance { get { return _platform; }
            set 
            { 
                _platform = value; 
            } 
        }
        
        internal static ILoggerAccessor LoggerAccessor { get { return _loggerAccessor; }
            set 
            {
                _loggerAccessor = value; 
            } 
        }
        /// <summary>
        /// Method to set/get the standard log.
        /// </summary>
        internal static IStandardLog Logger 
        { 
          get 
          { 
              return LoggerAccessor.GetStandardLog(Plugin.Instance);
          } 
        }
       

    }

    
}
