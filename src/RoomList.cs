/*
 * Binds one room entry's labels and connect button. On click, it raises a static event that
 * carries the room type and the loss price.
 */
using UnityEngine;

public class RoomList : MonoBehaviour {
	
	public UILabel roomNameLabel;
	public UISprite roomSprite;
	public UILabel roomNoOfPlayers;
	public UILabel roomWinPrice;
	public UILabel roomLoosePrice;
	public UIButton roomConnectButton;

    /// <summary>
    /// The event is static, so one listener receives clicks from every room entry. winPrice is not
    /// passed to it.
    /// </summary>
    public static event OnRoomConnectButtonClick onRoomConnectButtonClick;
    public delegate void OnRoomConnectButtonClick(string roomType, int loosePrice);

	public string roomType;
	public int winPrice;
	public int loosePrice;

    /// <summary>
    /// Subscribing in OnEnable and removing in OnDisable keeps one handler per enabled entry, so an
    /// entry that is enabled again does not fire twice.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(roomConnectButton.gameObject).onClick += OnRoomListButtonClick;
    }

    void OnDisable()
    {
        UIEventListener.Get(roomConnectButton.gameObject).onClick -= OnRoomListButtonClick;
    }

    void OnRoomListButtonClick(GameObject cachedGameObject)
    {
        if (onRoomConnectButtonClick != null)
        {
            onRoomConnectButtonClick(roomType, loosePrice);
        }
    }
	
}
