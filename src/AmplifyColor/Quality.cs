/*
 * Two quality levels with fixed values, Mobile 0 and Standard 1.
 */
namespace AmplifyColor
{
	public enum Quality
	{
		Mobile = 0,
		Standard = 1
	}

}
