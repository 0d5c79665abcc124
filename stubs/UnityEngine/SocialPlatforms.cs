// Stand-in for the UnityEngine.SocialPlatforms namespaces: the scripts import them and use nothing from them,
// so each holds one empty type of Unity's (a namespace with no type does not exist for the compiler).
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
	}
}
