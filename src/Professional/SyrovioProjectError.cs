/*
 * Holds a project error as an error code, an object id, a text and an additional text, and exposes
 * them as properties of RenteLor.ISyrovioProjectError. Constructors and the Set overloads assign
 * the fields. The three-argument Set and Clear leave txtAdditional unchanged, and the copy
 * constructor does not carry it over. HelpId is always an empty string.
 */
namespace Professional {
    public class SyrovioProjectError : RenteLor.ISyrovioProjectError {

        /// <summary>
        /// Starts as NoError, so a new instance reports no error until Set or the Error property
        /// changes it.
        /// </summary>
        private RenteLor.SolrodorProjectError error = RenteLor.SolrodorProjectError.NoError;
        private string objectId = string.Empty;
        private string txt = string.Empty;
        private string txtAdditional = string.Empty;



        //##########################################################################################################
        // Constructor
        //##########################################################################################################
        public SyrovioProjectError() {
            Set(RenteLor.SolrodorProjectError.NoError, "", "");
        }
        public SyrovioProjectError(RenteLor.SolrodorProjectError error, string objectId) {
            Set(error, objectId, "");
        }
        /// <summary>
        /// Copies the error, object id and text but not TxtAdditional, which stays empty. A null
        /// argument throws.
        /// </summary>
        public SyrovioProjectError(SyrovioProjectError error)
        {
            Set(error.Error, error.ObjectId, error.Txt);
        }


        public SyrovioProjectError(RenteLor.SolrodorProjectError error, string objectId, string txt) {
            Set(error, objectId, txt);


        }
        /// <summary>
        /// Leaves txtAdditional as it was, so a text set earlier with the four-argument overload
        /// survives this call.
        /// </summary>
        public void Set(RenteLor.SolrodorProjectError error, string objectId, string txt) {
            this.error = error;
            this.objectId = objectId;
            this.txt = txt;
        }

        public void Set(RenteLor.SolrodorProjectError error, string objectId, string txt, string txtAdd)
        {
            this.error = error;
            this.objectId = objectId;
            this.txt = txt;
            this.txtAdditional = txtAdd;
        }

        //##########################################################################################################
        // Public methods
        //##########################################################################################################

        public void Clear() {
            // Resets the code, id and text. TxtAdditional keeps its value.
            error = RenteLor.SolrodorProjectError.NoError;
            objectId = string.Empty;
            txt = string.Empty;
        }


        //##########################################################################################################
        // Properties
        //##########################################################################################################
        public RenteLor.SolrodorProjectError Error {
            get { 
                return error;
            }
            set {
                this.error = value; 
            }
        }

        public string ObjectId {
            get {
                return objectId;
            }
            set {
                this.objectId = value;
            }
        }

        /// <summary>
        /// Always returns an empty string; no field backs it.
        /// </summary>
        public string HelpId { get { return ""; } }

        public string Txt {
            get {
                return txt;
            }
            set {
                this.txt = value;
            }
        }

        public string TxtAdditional
        {
            get
            {
                return txtAdditional;
            }
            set
            {
                this.txtAdditional = value;
            }
        }


    }
}
