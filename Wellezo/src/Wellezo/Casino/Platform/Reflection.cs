/*
 * Declares a class named Reflection whose only member is a parameterless constructor.
 */
namespace Wellezo.Casino.Platform {
	public class Reflection {

		public Reflection() 
		{
		}
	}
}
