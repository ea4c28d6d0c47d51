namespace Common.Interfaces
{
    /// <summary>
    /// A class namespace containing all public enumerations used by 
    /// Logbook Module and its interfaces
    /// </summary>
    public class LogbookTypes
    {
        #region Components

        /// <summary>
        /// An enumeration of the different types of activity that can
        /// be logged in future releases.
        /// </summary>
        public enum Logging {NONE = 0, DISPLAY = 1, FILE = 2, COMMIT = 4, ALL = 3, LOCALIZE = 8, OUTPUTWINDOW = 16}

        #endregion

        #region User Interface

        /// <summary>
        /// Enumeration of InfoWindow Categories that can be used to hide certain categories.
        /// </summary>
        public enum RaiseCategory : int {INFO = 0, WARNING, ERROR, FATAL, NONE, DEBUG}

        /// <summary>
        /// When a DISPLAY message is requested, this enum is used to select the destination
        /// screen.
        /// </summary>
        public enum RequestCategory : int { INFO = 0, WARNING, ERROR, FATAL, NONE, DEBUG, ANY }

        #endregion
    }
}
