/*
 * Intro header and text, a pet header and a list of Check items returned together.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class WholeHealthResponse
    {
        public string IntroHeader { get; set; }
        public string IntroText { get; set; }
        public string PetHeader { get; set; }
        public List<Check> Checks { get; set; }
    }
}
