/*
 * A text paired with a validity status. Every constructor sets Valid, unless false is passed for
 * valid, in which case it sets Invalid. SetValid and SetInValid switch the status afterwards. Text
 * is read-only, but the public text field can still be written.
 */
using System.Windows.Forms;

namespace Common
{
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
        /// <summary>
        /// Every constructor overwrites this default, so a new object is never in the Nothing
        /// state.
        /// </summary>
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
        /// This overrides object.ToString. String conversion through an object
        /// reference returns text.
        /// </summary>
        public override string ToString()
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
