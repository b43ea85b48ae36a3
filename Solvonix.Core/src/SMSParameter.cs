/*
 * Passes a phone number and a ForceEdit flag to a screen.
 */
namespace Solvonix.Core
{ 
	public class SMSParameter
	{
		public string Phone { get; set; }
		public bool ForceEdit { get; set; }
	}
}
