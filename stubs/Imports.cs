// Stand-ins for the packages the scripts import and never call: DOTween (DG.Tweening), Unity IAP
// (UnityEngine.Purchasing and its Stores), and Unity's event system (UnityEngine.EventSystems).
namespace DG.Tweening
{
}

namespace UnityEngine.Purchasing
{
}

namespace UnityEngine.EventSystems
{
}

namespace Stores
{
}
