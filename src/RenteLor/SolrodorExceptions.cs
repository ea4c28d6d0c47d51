using System;

namespace RenteLor {
    /// <summary>
    /// Exception class for SYROVIO specific exceptions that may be launched
    /// in different plugins for the SYROVIO tool.
    /// </summary>
    public class SolrodorExceptions : Exception {
        /// <summary>
        /// User message that should be displayed in MMI.
        /// </summary>
        private string userMessage;

        /// <summary>
        /// Additional text that may be appended to the user message.
        /// </summary>
        private string additionalText;

        /// <summary>
        /// Help ID for this exception.
        /// </summary>
        private string helpId;

        /// <summary>
        /// Gets or sets the user message. The user message will be displayed in
        /// the MMI and contain information for the user about the exception.
        /// </summary>
        public string UserMessage {
            // The user message shown to the user; the single-argument constructor fills in a
            // default key instead of the exception message.
            get { return this.userMessage; }
            set { this.userMessage = value; }
        }

        /// <summary>
        /// Gets or sets the additional text for the user message.
        /// </summary>
        public string AdditionalText {
            // Only the four-argument constructor sets this; after the single-argument constructor
            // it stays null.
            get { return this.additionalText; }
            set { this.additionalText = value; }
        }

        /// <summary>
        /// Gets or sets the help ID for the exception.
        /// </summary>
        public string HelpId {
            get { return this.helpId; }
            set { this.helpId = value; }
        }

        /// <summary>
        /// Basic exception.
        /// </summary>
        /// <param name="msg">Message to display in MMI.</param>
        public SolrodorExceptions(string msg) : base(msg) {
            //msg = message that is placed in MMI.
            this.UserMessage = "HelpDemo._helpDemoMessage";
            //Default text to be used for the helpID
            this.HelpId = "HelpDemo._HelpIdDemoMessage";
        }

        /// <summary>
        /// Advanced exception.
        /// </summary>
        /// <param name="msg">Exception message.</param>
        /// <param name="userMessage">User message.</param>
        /// <param name="additionalText">Additional user message text.</param>
        /// <param name="helpId">Help ID.</param>
        public SolrodorExceptions(string msg, string userMessage, string additionalText, string helpId) : base(msg) {
            // All three values are stored exactly as passed. Unlike the single-argument
            // constructor, no default user message or help ID is filled in, so null arguments stay
            // null.
            this.UserMessage = userMessage;
            this.HelpId = helpId;
            this.AdditionalText = additionalText;
        }
    }
}
