/*
 * Base message with a read-only tag naming the search kind and an untyped data payload that
 * subclasses set.
 */
namespace Common.FindUnits
{
    public class DaliMessage
    {
        private TypeTag tag;
        public object data = null;

        public DaliMessage(TypeTag tag, object data)
        {
            this.tag = tag;
            this.data = data;
        }

        public TypeTag Tag
        {
            get
            {
                return this.tag;
            }
        }

        public enum TypeTag
        {
            SearchForBallasts,
            SearchForCouplers
        }
    }
}
