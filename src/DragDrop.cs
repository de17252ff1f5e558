/*
 * Runs the brick-dragging game loop. Update reads the mouse each frame, picks up a brick on
 * ITEM_LAYER, moves it with the pointer, and on release asks CheckBridge for a free slot under the
 * pointer. A hit hands the held brick and a fresh prefabBridge copy to the slot through
 * Load_Bridge, and Check_End then decides win or loss; a miss tweens the brick back to where it
 * was picked up. The fields item, AreaItem and _posInven carry one drag from press to release.
 * Game_Start and the button handlers reset the slots and restock the inventory list, which
 * Inventory_Bridge fills and Check_End reads.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using PathCreation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DragDrop : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last DragDrop to wake is the one other scripts reach.
    /// </summary>
    public static DragDrop Instance;

    /// <summary>
    /// Layers searched by the press raycast when picking up a brick.
    /// </summary>
    public LayerMask ITEM_LAYER;
    /// <summary>
    /// Layers searched by CheckBridge when looking for a slot at release.
    /// </summary>
    public LayerMask ITEM_LAYER_HIDE;

    private bool isBlockMove;
    /// <summary>
    /// The brick held by the current drag. It stays set until the drop is resolved, including the
    /// whole return tween, and a new pickup is only possible while it is null.
    /// </summary>
    LegoItem item;
    LegoHide itemHide;
    /// <summary>
    /// The Area the held brick came from; its board is hidden during the drag and shown again when
    /// the drag ends.
    /// </summary>
    Area AreaItem;
    Vector3 startPos;

    [SerializeField] private GameObject prefabBridge;

    /// <summary>
    /// Bricks spawned by Inventory_Bridge that are still in stock; a brick placed in a slot is
    /// removed, and Check_End fails the level when the list is empty.
    /// </summary>
    private List<GameObject> inventory;
    [SerializeField] private Transform inventoryTrans;
    /// <summary>
    /// World position of the held brick at pickup, used as the target of the return tween.
    /// </summary>
    Vector3 _posInven;

    //----------------------

    public bool isDrag;
    /// <summary>
    /// While true and the tutorial panel is showing, Update ignores all pointer input.
    /// </summary>
    public bool isTut;
    /// <summary>
    /// Time.time at Game_Start, used by Game_Complete to report the play time.
    /// </summary>
    float timeplayed;

    UserData UserData;
    /// <summary>
    /// Passed unchanged to the analytics start event.
    /// </summary>
    bool isCheckPoint = false;
    
    const int levelMax = 16;

    //-----------------------

    public void Game_Start()
    {
        // Switches the UI to play mode and hides any lose screen before the level is reset.
        UIControl.Instance.Game_Play();
        UIControl.Instance.Game_Lose(false);
        timeplayed = Time.time;
        // Levels are reported one-based, so internal level 0 is sent as 1.
        FirebaseManager.Instance.Game_Start(GameManager.Instance.level + 1, GameManager.Instance.legoGold, isCheckPoint);
        // A new level: the bridge slots are empty again and the inventory is restocked.
        foreach (LegoHide hide in FindObjectsOfType<LegoHide>())
        {
            hide.Bridge_Out();
            foreach (LegoItem piece in hide.GetComponentsInChildren<LegoItem>(true))
            {
                Destroy(piece.gameObject);
            }
        }
        Inventory_Clear();
    }

    public void Game_Complete()
    {
        // Play time is truncated to whole seconds: a start at 12.5 s and completion at 47.9 s
        // report 35.
        FirebaseManager.Instance.Game_Complete(GameManager.Instance.level + 1, (int)(Time.time - timeplayed));
        UIControl.Instance.Game_Complete();
    }

    public void Game_Fail()
    {
        UIControl.Instance.Game_Lose(true);
    }

    private void Awake()
    {
        Instance = this;
        inventory = new List<GameObject>();
    }

    private void Update()
    {
        // Raycasts the pointer against the UI first, so clicks on buttons or panels never touch
        // bricks.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count == 0)
        {
            if (isTut)
            {
                if (UIControl.Instance.uiTut.activeSelf)
                {
                    return;
                }
            }

            if (Input.GetMouseButtonDown(0))
            {
                // The pointer is projected to a world point in front of the camera; callers skip a
                // result equal to Vector3.zero.
                Vector3 _pos = GetWorldPosition();

                if (_pos != Vector3.zero)
                {
                    RaycastHit hit;

                    if (item == null)
                    {
                        // The ray starts at the projected point and runs 200 units along the
                        // camera's view direction, so it finds bricks lying behind that point.
                        if (Physics.Raycast(_pos, Camera.main.transform.forward, out hit, 200, ITEM_LAYER))
                        {
                            item = hit.collider.GetComponent<LegoItem>();
                            item.isDrag = true;
                            item.Start_Drag();
                            // The brick's collider stays off for the whole drag and is only turned
                            // back on at release.
                            item.coll.enabled = false;
                            startPos = _pos;

                            CameraManager.instance.Follow(true);
                            // Stores where the brick sat so a missed drop can return it there.
                            _posInven = item.transform.position;

                            AreaItem = GetArea(item);

                            if (AreaItem != null)
                            {
                                AreaItem.isDrag = false;
                                AreaItem.board.SetActive(false);
                            }
                        }
                    }
                }
            }
            else if (Input.GetMouseButton(0))
            {
                Vector3 _pos = GetWorldPosition();
                
                if (_pos != Vector3.zero)
                {
                    if (item != null)
                    {
                        item.isDrag = true;
                        isDrag = true;

                        // Dragged bricks are kept on the z = 0 plane, whatever depth the
                        // projection produced.
                        _pos.z = 0;
                        startPos.z = 0;

                        item.transform.position = _pos;
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (item != null)
                {
                    // Release works in this order: the brick's drop state is set first, then the
                    // slot check.
                    item.coll.enabled = true;
                    item.isDrag = false;
                    item.isDead = true;
                    item.Start_Drop();
                    isDrag = false;

                    CameraManager.instance.Follow(false);
                    
                    
                    // CheckBridge casts from the current pointer position, so the slot must be
                    // under the pointer at release, not under the brick.
                    itemHide = CheckBridge();
                    
                    // Only a slot not yet filled (isBridge false) counts; otherwise the brick goes
                    // back to its pickup position.
                    if (itemHide != null)
                    {
                        // The placed brick leaves the stock before Check_End runs, so placing the
                        // last brick counts as an empty inventory unless every slot is now full.
                        inventory.Remove(item.gameObject);
                        
                        int index = itemHide.index;
                        Vector3 slotPos = itemHide.transform.position;
                        Quaternion slotRot = itemHide.transform.rotation;
                        
                        // The copy takes the slot's position and rotation; Load_Bridge receives
                        // both the dragged object and this copy's LegoItem.
                        GameObject _bridge = Instantiate(prefabBridge, slotPos, slotRot);
                        
                        itemHide.Load_Bridge(item.gameObject, _bridge.transform.GetComponent<LegoItem>(), index);
                        //Drop item
                        if (AreaItem != null)
                        {
                            AreaItem.isDrag = true;
                            AreaItem.board.SetActive(true);
                        }
                        // Clearing item here, and not on the miss path, lets the next press pick
                        // up a brick at once.
                        item = null;
                        itemHide = null;
                        Check_End();
                    }
                    else
                    {
                        // item stays non-null for the 0.4 s tween, so presses during the return do
                        // not start a new drag.
                        item.transform.DOMove(_posInven, 0.4f).OnComplete((() =>
                        {
                            item.Start_StopDrop();
                    
                            item = null;
                            itemHide = null;

                            if (AreaItem != null)
                            {
                                AreaItem.isDrag = true;
                                AreaItem.board.SetActive(true);
                            }
                        }));
                    }
                }

                // Runs on every release, even when no brick was held.
                isDrag = false;
            }
        }
    }

    /// <summary>
    /// Projects the mouse to a fixed depth of nearClipPlane + 5 and then truncates z to an integer.
    /// With a near plane of 0.3 and the camera at z = -10: depth 5.3, screen distance 15.3,
    /// returned z 5.
    /// </summary>
    public Vector3 GetWorldPosition()
    {
        Vector3 vec = Vector3.zero;

        float previousDepth = Camera.main.nearClipPlane + 5;
        float dist = previousDepth - Camera.main.transform.position.z;
        
        Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist); 
        vec = Camera.main.ScreenToWorldPoint(pos); 

        vec.z = (int)previousDepth;
        
        return vec;
    }

    /// <summary>
    /// Returns the brick under the pointer within 80 units, or null when nothing is hit or a brick
    /// is already held.
    /// </summary>
    LegoItem GetItemRayPoint()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo = new RaycastHit();

        if (Physics.Raycast(ray, out hitInfo, 80, ITEM_LAYER))
        {
            if (item != null)
            {
                return null;
            }
            return hitInfo.collider.GetComponent<LegoItem>();
        }

        return null;
    }

    /// <summary>
    /// The area (stack or inventory) the brick lies in: the Area on its parent, or null.
    /// </summary>
    Area GetArea(LegoItem _item)
    {
        Transform parent = _item.transform.parent;
        return parent != null ? parent.GetComponent<Area>() : null;
    }

    /// <summary>
    /// Returns the free bridge slot under the pointer, or null for no hit, no LegoHide, or an
    /// already filled slot. The held brick is paid for as it lands (Bridge_In): a slot left
    /// unbuilt (no gold) refuses it, and it goes back as from a drop away from any slot.
    /// </summary>
    LegoHide CheckBridge()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo = new RaycastHit();

        // The ray runs from the camera through the pointer, is 80 units long and only sees
        // ITEM_LAYER_HIDE colliders.
        if (Physics.Raycast(ray, out hitInfo, 80, ITEM_LAYER_HIDE))
        {
            if (hitInfo.collider != null)
            {
                LegoHide _hide = hitInfo.collider.GetComponent<LegoHide>();

                if (_hide != null)
                {
                    if (!_hide.isBridge)
                    {
                        _hide.Bridge_In(item);
                        // isBridge is read again after Bridge_In because Bridge_In alone decides
                        // whether the slot accepted the brick.
                        if (!_hide.isBridge)
                        {
                            return null;
                        }
                        return _hide;
                    }
                }
            }
        }

        return null;
    }

    [ContextMenu("Inventory_Bridge")]
    public void Inventory_Bridge()
    {
        // Each stock brick is parented under inventoryTrans and turned to face the camera.
        GameObject clone = Instantiate(prefabBridge, inventoryTrans);
        clone.transform.LookAt(Camera.main.transform);

        inventory.Add(clone);
    }

    [ContextMenu("Inventory_Clear")]
    public void Inventory_Clear()
    {
        // The old bricks go, then a new stock of 1 to 7 is made.
        foreach (GameObject brick in inventory)
        {
            // Destroy leaves the list untouched, so the loop can run over it; Clear then drops the
            // stale references.
            Destroy(brick);
        }
        inventory.Clear();
        for (int i = 0, count = Random.Range(1,8); i < count; i++) 
        {
            Inventory_Bridge();
        }
    }

    //---------------------
    public void Button_Level_Next(int _gold)
    {
        // Gold is updated before the restart, so the new level starts with the new total.
        UIControl.Instance.Update_Gold(_gold);
        UIManager.Ins.HideEndgame();
        Game_Start();
    }
    
    public void Button_Level_Next_NoAds()
    {
        // Only the first callback hides the end screen and restarts; the second callback is empty,
        // so in that case the end screen stays up.
        MaxSdkManager.ins.ShowVideo(() => {
            
            UIManager.Ins.HideEndgame();
            
            Game_Start();
            
        }, () => { }, "LevelNext");
    }
    
    public void Button_Level_Next_Ads()
    {
        // Same as the no-reward path, with the ad bonus paid before the restart.
        MaxSdkManager.ins.ShowVideo(() => {
            
            Reward_Ads_x3();
            
            UIManager.Ins.HideEndgame();
            
            Game_Start();
            
        }, () => { }, "LevelNext");
    }
    
    void Reward_Ads_x3()
    {
        // The level's reward was paid once when it was completed; the ad makes it three times.
        UIControl.Instance.Gold_Earn();
        UIControl.Instance.Gold_Earn();
    }
    
    public void Button_Level_Reset()
    {
        UIManager.Ins.HideEndgame();
        Game_Start();
    }
    
    public void Button_Level_Pre()
    {
        // At level 0 the level is left unchanged and the same level simply restarts.
        if (GameManager.Instance.level > 0)
        {
            GameManager.Instance.SetLevel(GameManager.Instance.level - 1, true);
        }
        UIManager.Ins.HideEndgame();
        Game_Start();
    }
    
    public void Button_Move()
    {
        // Uses the held brick and the current pointer position, like a mouse release; a brick must
        // already be in item.
        isTut = false;
        
        itemHide = CheckBridge();
                    
        if (itemHide != null)
        {
            inventory.Remove(item.gameObject);

            int index = itemHide.index;
            Vector3 slotPos = itemHide.transform.position;
                        
            // Unlike the mouse release, the new copy gets an identity rotation instead of the
            // slot's rotation.
            GameObject _bridge = Instantiate(prefabBridge, slotPos, Quaternion.identity);
                        
            itemHide.Load_Bridge(item.gameObject, _bridge.transform.GetComponent<LegoItem>(), index);
            //Drop item
            if (AreaItem != null)
            {
                AreaItem.isDrag = true;
                AreaItem.board.SetActive(true);
            }
            item = null;
            itemHide = null;
            Check_End();
        }
        else
        {
            item.transform.DOMove(_posInven, 0.4f).OnComplete((() =>
            {
                item.Start_StopDrop();
                    
                item = null;
                itemHide = null;

                if (AreaItem != null)
                {
                    AreaItem.isDrag = true;
                    AreaItem.board.SetActive(true);
                }
            }));
        }
    }
    
    

    /// <summary>
    /// After a brick is placed: a full bridge completes the level; an empty inventory before that
    /// fails it.
    /// </summary>
    void Check_End()
    {
        // TrueForAll returns true for an empty array, so a scene with no LegoHide completes the
        // level on the first placement.
        if (Array.TrueForAll(FindObjectsOfType<LegoHide>(), hide => hide.isBridge))
        {
            Game_Complete();
        }
        else if (inventory.Count == 0)
        {
            Game_Fail();
        }
    }
}
