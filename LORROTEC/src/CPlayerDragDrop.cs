/*
 * Lets a player card be dragged between the playing-eleven and substitute lists. The start of a
 * drag records the card's parent. The release compares that parent with the drop container and
 * flips the player's area before NGUI finishes the drop.
 */
using UnityEngine;

public class CPlayerDragDrop : UIDragDropItem
{
    public GameObject prefab;
    public Transform parent;

    protected override void OnDragDropStart()
    {
        // Stored before the base call so that the release can tell the source list from the target
        // list.
        parent = transform.parent;
        base.OnDragDropStart();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        CPlayerInfo _CPlayerInfo = UICamera.currentTouch.dragged.GetComponent<CPlayerInfo>();
        CPlayer _player = CGameSettings.PlayersList[_CPlayerInfo.PlayerID];
        // The area is flipped only when the card is dropped on a container other than its own list.
        UIDragDropContainer _container = surface != null ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        if (_container != null && parent != null && !parent.IsChildOf(_container.transform))
        {
            if (_player.Area == CPlayer.EArea.Playing11)
            {
                _player.Area = CPlayer.EArea.Substitute;
            }
            else
            {
                _player.Area = CPlayer.EArea.Playing11;
            }
        }

        UIDragScrollView _CUIDragScrollView = NGUITools.FindInParents<UIDragScrollView>(UICamera.hoveredObject);
        if (_CUIDragScrollView != null)
        {
            _CUIDragScrollView.enabled = false;
        }

        // Runs last, after the area change and after the scroll view is disabled.
        base.OnDragDropRelease(surface);
    }
}
