// Stand-in for the Unity engine: namespaces the scripts import without using anything from them.
namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }
namespace UnityEngine.SocialPlatforms.Impl { public class LocalUser : UnityEngine.SocialPlatforms.ILocalUser { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }
