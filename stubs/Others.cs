// Stand-ins for Unity's UI and SceneManager and DOTween's DOScale (instant).
using UnityEngine;

namespace UnityEngine.UI { public class Text : Component { public string text = ""; } }

namespace UnityEngine.SceneManagement { public static class SceneManager { } }

namespace DG.Tweening { public static class ShortcutExtensions { public static void DOScale(this Transform target, Vector3 scale, float duration) => target.localScale = scale; } }
