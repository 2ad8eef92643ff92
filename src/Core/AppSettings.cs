/*
 * Opens the app.config file in a per-user application-data folder named after the product and
 * reads and writes its appSettings entries. The Instance getter creates that folder, opens the
 * mapped configuration into a static field and only then builds the single object, so GetSetting
 * and SetSetting must be reached through Instance. A missing key gets its default on read, and
 * each SetSetting saves the whole file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace HomeFinance.Core
{
    class AppSettings
    {
        private static Configuration _config;

        private static AppSettings _instance;
        public static AppSettings Instance
        {
            get
            {
                if ( _instance == null )
                {
                    var path = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), 
                                                                                      Application.ProductName );
                    // Save fails where the folder is missing, as on a fresh machine.
                    Directory.CreateDirectory( path );

                    var map = new ExeConfigurationFileMap
                                  {
                                      ExeConfigFilename = Path.Combine( path, "app.config" )
                                  };

                    _config = ConfigurationManager.OpenMappedExeConfiguration( map, ConfigurationUserLevel.None );

                    _instance = new AppSettings();
                }
                
                return _instance;
            }
        }

        private AppSettings()
        {
            
        }

        public object GetSetting( string name, object defaultValue )
        {
            try
            {
                // When the key is missing the indexer yields null, so reading Value throws and
                // control passes to the catch.
                return _config.AppSettings.Settings[ name ].Value;
            }
            catch ( Exception )
            {
                // The default is stored as its string form, e.g. 10 becomes "10", and stays in
                // memory until a later Save writes the file.
                _config.AppSettings.Settings.Add( name, defaultValue.ToString() );
                return _config.AppSettings.Settings[ name ].Value;
            }
        }

        public void SetSetting( string name, string value )
        {
            // The key must already exist, for instance after GetSetting added it; otherwise the
            // indexer yields null and this line throws.
            _config.AppSettings.Settings[ name ].Value = value;
            _config.Save();
        }
    }
}
