/*
 * Plain class with a public parameterless constructor and no other members.
 */
namespace Wellezo.Casino.Unity
{
	public class QualitySettingHelpers
	{
		public QualitySettingHelpers()
		{
		}
	}
}
