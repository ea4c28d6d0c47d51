/*
 * Holds the outcome of a compile: a list of OEL errors plus current and maximum counts for
 * volatile variables, persistent variables, event lists and steps, all reset together by Clear.
 */
using System.Collections.Generic;

namespace Oel
{
    public class CompileInfo
    {
        public List<OEL_Error> errorList = new List<OEL_Error>(); 
        public int actVolatileVariableCount = 0;
        public int maxVolatileVariableCount = 0;

        public int actPersitentVariableCountpublic = 0;
        public int maxPersitentVariableCountpublic = 0;

        public int actEventListCount = 0;
        public int maxEventListCount = 0;

        public int actStepCount = 0;
        public int maxStepCount = 0;

        /// <summary>
        /// Assigns a new error list instead of emptying the old one, so a list reference taken
        /// before the call keeps its errors.
        /// </summary>
        public void Clear()
        {
            errorList = new List<OEL_Error>(); 
            actVolatileVariableCount = 0;
            maxVolatileVariableCount = 0;

            actPersitentVariableCountpublic = 0;
            maxPersitentVariableCountpublic = 0;

            actEventListCount = 0;
            maxEventListCount = 0;

            actStepCount = 0;
            maxStepCount = 0;
        }
    }
}
