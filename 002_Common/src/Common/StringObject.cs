using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// A text that carries a validity flag. Both constructors set the flag to Valid or Invalid,
    /// never leaving it at Nothing.
    /// </summary>
    public class StringObject
    {
        public string text;
        public string Text
        {
            get
            {
                return text;
            }
        }
        public TypeStringObjcetState status = TypeStringObjcetState.Nothing;

        public StringObject(string text)
        {
            this.text = text;
            status = TypeStringObjcetState.Valid;
        }
        public StringObject(string text, bool valid)
        {
            this.text = text;
            if (false == valid)
            {
                status = TypeStringObjcetState.Invalid;
            }
            else
            {
                status = TypeStringObjcetState.Valid;
            }
        }
        /// <summary>
        /// This hides object.ToString instead of overriding it. String conversion through an object
        /// reference does not return text.
        /// </summary>
        public string ToString()
        {
            return text;
        }

        public void SetValid()
        {
            status = TypeStringObjcetState.Valid;
        }
        public void SetInValid()
        {
            status = TypeStringObjcetState.Invalid;
        }
    }
}
