/*
 * Drives what the local player does with the item selected in the constant inventory: equipping
 * it, using it, reloading, aiming and dealing damage. WearWeapon runs whenever the selection
 * changes. It sets the animator holding flags, spawns a deployable preview or hands the item to
 * WeaponHolder, and decides whether gun mode and its crosshair are on. TriggerObject then handles
 * each use by item type: swung items go through DoAnimation and CheckRaycastCollisionAction, shots
 * go through DoGunRaycastDetection, and placeables are sent through the deploy RPC. All actions
 * share the single nextFire cooldown, and hits on other players go through DamageOtherPlayer,
 * which updates Photon player and room properties before sending the damage to the victim's
 * client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Expects one instance in the scene. Awake publishes it through instance and caches scene objects
/// found by name, Start caches the player's components by tag, and Update finishes setup lazily
/// once the player transform exists.
/// </summary>
public class WeaponController : MonoBehaviour
{


    /// <summary>
    /// Set in Awake; if several exist, the last one to wake is the one stored.
    /// </summary>
    public static WeaponController instance;

    /// <summary>
    /// The item stored by the most recent completed WearWeapon call. It is null before the first
    /// equip and after WearWeapon gets null, and TriggerObject returns early while it is null.
    /// </summary>
    public Inventory_Item CurrentItem;
    /// <summary>
    /// Shared cooldown deadline in Time.time seconds for every action here. Item use, interaction
    /// and reload all compare against it and push it forward, so a reload's 2.2 s also blocks
    /// firing and interacting.
    /// </summary>
    float nextFire;
    string lastAnimStr;


    Transform playerTrans;
    Transform camTrans;
    /// <summary>
    /// True while DoAnimation is running a swing. It prevents overlapping swings and makes tools
    /// ignore presses until the swing ends.
    /// </summary>
    public bool isFiring = false;


    /// <summary>
    /// Preview instance of the deployable being placed. Only one exists at a time: WearWeapon
    /// destroys it on any switch, and TriggerObject destroys it after a successful deploy.
    /// </summary>
    public GameObject CurrentDeployingObject;
    /// <summary>
    /// Time.time at which the worn item next loses durability; 0 means the wear timer is off.
    /// </summary>
    float nextDamageWornItemTime = 0;
    public ThirdPersonCharacter playerController;

    public GameObject WorldMapPaperObject;
    public GameObject WorldMapObject;
    public GameObject crosshairObject;

    public float TimeToEndBonusDamage = 0;

    EnemyStatBar enemyStatBar;
    OrbitCamera OrbitCam;
    ThirdPersonUserControl playerChar;
    /// <summary>
    /// Snap helper objects that WearWeapon made visible and collidable for the current deployable;
    /// HideVisibleColliders turns them off again and empties the list.
    /// </summary>
    List<GameObject> currentVisibleColliders = new List<GameObject>();
    GunAmmoManager gunManager;
    /// <summary>
    /// True while the selected constant item is a gun; it enables the crosshair angle check in
    /// Update.
    /// </summary>
    bool isWearingGun = false;
    /// <summary>
    /// Remembers the crosshair's last set state so Update only calls SetActive when the state
    /// changes.
    /// </summary>
    bool isShowingCrosshair = false;
    public bool isAimingGun = false;
    /// <summary>
    /// Smoothing time for SmoothDampAngle when the body turns toward the camera while aiming;
    /// aimSmoothVelocity is its running state and must persist between frames.
    /// </summary>
    public float aimSmoothSpeed = .05f;
    float aimSmoothVelocity = 0f;
    /// <summary>
    /// Found by the name MyFlash each time a gun is equipped and cleared otherwise; it is played on
    /// every shot.
    /// </summary>
    ParticleSystem currentWeaponMuzzleFlash;
    RpcHandler rpcHandler;


    public BloodFader bloodFadeOverlay;
    float t;

    string currentAmmoUsing = string.Empty;
    Camera cam;
    /// <summary>
    /// Which snap mode's helpers are shown: wall, panel, foundation or none, or empty after
    /// HideVisibleColliders. A deployable asking for the mode already shown does not rescan the
    /// scene.
    /// </summary>
    string lastCollidersVisible = string.Empty;
    PlayerDeath playerDeath;
    ScopeDisplayController scopeDisplay;
    /// <summary>
    /// Hidden while looking through a scope and shown again when aiming ends.
    /// </summary>
    GameObject PlayerVisuals;
    /// <summary>
    /// Scope overlays, of which ToggleAimGun shows at most one while aiming; ScopeChangeHolder is
    /// hidden during aiming and shown again afterwards.
    /// </summary>
    public GameObject HolographScope;
    public GameObject RedDotScope;
    public GameObject FourXScope;
    public GameObject ScopeChangeHolder;

    /// <summary>
    /// Factor the mouse sensitivity was divided by when aiming began; it is multiplied back when
    /// aiming ends so the two calls cancel out.
    /// </summary>
    float lastSensitivityChange;

    /// <summary>
    /// Caches scene objects looked up by name, and each must exist or its GetComponent call fails
    /// here. Running in Awake makes instance available to other scripts' Start methods.
    /// </summary>
    void Awake()
    {
        instance = this;
        gunManager = GetComponent<GunAmmoManager>();
        enemyStatBar = GameObject.Find("EnemyStatUI").GetComponent<EnemyStatBar>();
        cam = Camera.main;
        OrbitCam = cam.GetComponent<OrbitCamera>();
        rpcHandler = GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>();
        scopeDisplay =  GameObject.Find("ScopeSelected").GetComponent<ScopeDisplayController>();
    }

    /// <summary>
    /// Player components are looked up by the Player tag. The player object must exist when this
    /// runs and carry ThirdPersonUserControl, PlayerDeath and a PlayerVisuals child.
    /// </summary>
    void Start()
    {
        playerChar = GameObject.FindWithTag("Player").GetComponent<ThirdPersonUserControl>();
        camTrans = cam.transform;
        playerDeath = GameObject.FindWithTag("Player").GetComponent<PlayerDeath>();
        PlayerVisuals = GameObject.FindWithTag("Player").transform.FindChild("PlayerVisuals").gameObject;
    }

    /// <summary>
    /// Each frame this steers the body while aiming, completes first-time setup, ticks durability
    /// wear and toggles the crosshair from the camera angle. Nothing runs while the player is dead.
    /// </summary>
    void Update()
    {
        if(playerDeath.isDead == true) {
            return;
        }

        if (isAimingGun) {
            // Turns the body toward the camera yaw plus a 12 degree offset. SmoothDampAngle takes
            // the shortest way round, so going from 350 to 10 turns 20 degrees forward rather than
            // 340 back.
            float yAngle = camTrans.eulerAngles.y + 12;
            Vector3 eulerAngles = playerTrans.eulerAngles;
            eulerAngles.y = Mathf.SmoothDampAngle(eulerAngles.y, yAngle, ref aimSmoothVelocity, aimSmoothSpeed);
            playerTrans.eulerAngles = eulerAngles;
        }

        

        // Runs while no player transform is cached: it finds the player, equips the selected
        // constant item and redraws the inventory. If the player is missing, WearWeapon returns
        // early and this repeats next frame.
        if (playerTrans == null)
        {
            if (GameObject.FindWithTag("Player") != null)
            {
                playerTrans = GameObject.FindWithTag("Player").transform;
                playerController = GameObject.FindWithTag("Player").GetComponent<ThirdPersonCharacter>();
            }
            WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
            UIFunctions.RefreshConstantInventory();
        }
        // Durability wear for worn items, calling DamageUseInventoryItem(20) every
        // ItemDegradableSecsPerDamage seconds. With 10 s per damage and an equip at t=5, damage
        // lands at 15, 25 and so on. A current item with no positive rate switches the timer off
        // when it fires.
        if (nextDamageWornItemTime != 0)
        {
            if (nextDamageWornItemTime < Time.time)
            {
                if (CurrentItem.ItemDegradableSecsPerDamage > 0)
                {
                    InventoryItemFunctions.DamageUseInventoryItem(20);
                    nextDamageWornItemTime = Time.time + CurrentItem.ItemDegradableSecsPerDamage;
                }
                else
                {
                    nextDamageWornItemTime = 0;
                }
            }
        }

        if (isWearingGun)
        {
            // DeltaAngle gives the signed shortest yaw difference in the range -180..180. For
            // example, player 350 and camera 20 give 30, inside the ±60 window, so the crosshair
            // shows; facing away from the camera hides it.
            float angle = Mathf.DeltaAngle(playerTrans.rotation.eulerAngles.y, cam.transform.rotation.eulerAngles.y);

            if (angle > -60 && angle < 60)
            {
                if (!isShowingCrosshair)
                {
                    isShowingCrosshair = true;
                    crosshairObject.SetActive(true);
                }

            }
            else
            {
                if (isShowingCrosshair)
                {
                    isShowingCrosshair = false;
                    crosshairObject.SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Equips _item, or unequips when it is null. Callers pass the selected constant inventory
    /// item, and several checks below read that selection directly rather than _item, so the two
    /// are expected to match.
    /// </summary>
    public void WearWeapon(Inventory_Item _item)
    {

        if (playerDeath.isDead == true) {
            return;
        }

        // Ends aiming first so the field of view, camera offsets and divided mouse sensitivity are
        // restored before the new item's settings apply.
        if (isAimingGun) {
            ToggleAimGun();
        }


        // The player's ThirdPersonCharacter is needed for the animator; if there is no player,
        // nothing is equipped.
        if (playerController == null)
        {
            if (GameObject.FindWithTag("Player") != null)
            {
                playerTrans = GameObject.FindWithTag("Player").transform;
                playerController = GameObject.FindWithTag("Player").GetComponent<ThirdPersonCharacter>();
            }
            else
            {
                return;
            }
        }

        //cancel consuming if they self restarted
        GameObject.Find("ConsumeUI").GetComponent<ConsumeUI>().CancelProgress();


        // Animator holding flags. Rifle-class guns (Rifle, AKG, UMP) and pistol-class guns
        // (Pistol, Uzi) each set their own flag and clear the other, and any other item clears
        // both.
        if (InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Rifle ||
            InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.AKG ||
            InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.UMP
        ) {
            playerController.m_Animator.SetBool("HoldingRifle", true);
        } else {
            playerController.m_Animator.SetBool("HoldingRifle", false);
        }

        if (InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Pistol ||
            InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Uzi
        ) {
            playerController.m_Animator.SetBool("HoldingPistol", true);
        } else {
            playerController.m_Animator.SetBool("HoldingPistol", false);
        }


        // Resets to the default field of view; aiming narrows it later.
        cam.fieldOfView = 60;

        string itemToRemove = string.Empty;

        if (_item == null)
        {
            CurrentItem = null;
        }
        else
        {
            UIFunctions.DoActionButtonDisplay(_item);


            //check clothing before wearable because clothing is wearable as a seperate slot
            if (_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.None || _item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Smeltable || _item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing)
            {
                // These types are handed to the hand model as an empty item, so nothing is shown
                // held for them.
                itemToRemove = _item.ItemName;
                _item = new Inventory_Empty();
            }
            else if (_item.ItemWearable)
            {
                // Starts the wear timer only for items with a positive rate; Update reads the rate
                // from CurrentItem each time the timer fires.
                if (_item.ItemDegradableSecsPerDamage > 0)
                {
                    nextDamageWornItemTime = Time.time + _item.ItemDegradableSecsPerDamage;
                }
            }
            else if (_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Deployable)
            {
                // Replaces any previous preview so only one deployable preview exists.
                if (CurrentDeployingObject != null)
                {
                    Destroy(CurrentDeployingObject);
                }
                // The prefab path is Prefabs/Deployables/Deployable_ plus the item name, so every
                // deployable item name must match a prefab at that path.
                CurrentDeployingObject = (GameObject)Instantiate(Resources.Load("Prefabs/Deployables/Deployable_" + _item.ItemName, typeof(GameObject)));
                if (CurrentDeployingObject.GetComponent<Deployable_BuildingComponent>() != null)
                {
                    Deployable_BuildingComponent building = CurrentDeployingObject.GetComponent<Deployable_BuildingComponent>();

                    // Snap modes are checked in the order wall, panel side, foundation, panel.
                    // Each branch also requires that its mode is not already shown, so
                    // re-equipping the same kind of piece does not rescan the scene.
                    if (building.SnapToWallColliders && lastCollidersVisible != "wall")
                    {
                        lastCollidersVisible = "wall";
                        HideVisibleColliders();
                        // Reveals helper boxes tagged BuildingWood with the matching name within
                        // 50 units of the player. Both collider and renderer are enabled so the
                        // preview can snap to them and the player can see them.
                        GameObject[] allObjs = GameObject.FindGameObjectsWithTag("BuildingWood");
                        for (int i = 0; i < allObjs.Length; i++)
                        {
                            if (allObjs[i].name == "FoundationWallBox" && Vector3.Distance(playerTrans.position, allObjs[i].transform.position) < 50)
                            {
                                allObjs[i].GetComponent<Collider>().enabled = true;
                                allObjs[i].GetComponent<Renderer>().enabled = true;
                                currentVisibleColliders.Add(allObjs[i]);
                            }
                        }
                    }
                    else if (building.SnapToPanelSides && lastCollidersVisible != "panel")
                    {
                        // Same scan as the wall case, but for PanelSideBox helpers.
                        lastCollidersVisible = "panel";
                        HideVisibleColliders();
                        GameObject[] allObjs = GameObject.FindGameObjectsWithTag("BuildingWood");
                        for (int i = 0; i < allObjs.Length; i++)
                        {
                            if (allObjs[i].name == "PanelSideBox" && Vector3.Distance(playerTrans.position, allObjs[i].transform.position) < 50)
                            {
                                allObjs[i].GetComponent<Collider>().enabled = true;
                                allObjs[i].GetComponent<Renderer>().enabled = true;
                                currentVisibleColliders.Add(allObjs[i]);
                            }
                        }
                    }
                    else if (building.SnapToFoundationColliders && lastCollidersVisible != "foundation")
                    {
                        // Same scan again, for FoundationSide helpers.
                        lastCollidersVisible = "foundation";
                        Debug.Log("lastCollidersVisible: " + lastCollidersVisible);
                        HideVisibleColliders();
                        GameObject[] allObjs = GameObject.FindGameObjectsWithTag("BuildingWood");
                        for (int i = 0; i < allObjs.Length; i++)
                        {
                            if (allObjs[i].name == "FoundationSide" && Vector3.Distance(playerTrans.position, allObjs[i].transform.position) < 50)
                            {
                                allObjs[i].GetComponent<Collider>().enabled = true;
                                allObjs[i].GetComponent<Renderer>().enabled = true;
                                currentVisibleColliders.Add(allObjs[i]);
                            }
                        }
                    }
                    else if (building.SnapToPanel && lastCollidersVisible != "none")
                    {
                        // Panels snap without helper boxes, so any shown helpers are hidden.
                        lastCollidersVisible = "none";
                        Debug.Log("lastCollidersVisible: " + lastCollidersVisible);
                        HideVisibleColliders();
                    }
                    Debug.Log("ELSElastCollidersVisible: " + lastCollidersVisible);
                }
            }
            else if (_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)
            {
                // Guns are also handed to the hand as an empty item; gun mode below is set from
                // the selected constant item instead.
                itemToRemove = _item.ItemName;
                _item = new Inventory_Empty();
            }

            // When leaving deployable mode, the preview is dropped and the helpers hidden before
            // the item goes to WeaponHolder.
            if(_item.InventoryItemTypeObject != Inventory_Item.InventoryItemType.Deployable)
            {
                if (CurrentDeployingObject != null)
                {
                    Destroy(CurrentDeployingObject);
                    CurrentDeployingObject = null;
                    if(currentVisibleColliders.Count > 0)
                    {
                        HideVisibleColliders();
                    }
                }
            
                // Without a WeaponHolder this returns before CurrentItem is updated and before the
                // gun mode and UI refresh below.
                if (GameObject.Find("WeaponHolder") == null)
                {
                    return;
                }
                if (GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>() != null)
                {
                    GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>().WearWeapon(_item, true);
                }
            }
            // For guns and the other replaced types this stores the empty item, not the original.
            CurrentItem = _item;
        }

        //gun sight weap zoom handling
        if (InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)
        {
            // Gun mode turns the crosshair on and looks up the muzzle flash by the name MyFlash,
            // which must exist once the gun is equipped.
            isWearingGun = true;
            isShowingCrosshair = true;
            crosshairObject.SetActive(true);
            currentWeaponMuzzleFlash = GameObject.Find("MyFlash").GetComponent<ParticleSystem>();

            
        }
        else
        {
            isWearingGun = false;
            isShowingCrosshair = false;
            crosshairObject.SetActive(false);
            currentWeaponMuzzleFlash = null;
        }


        // The UI refresh runs after every completed equip, including an unequip.
        scopeDisplay.RefreshDisplay();
        UIFunctions.DoAmmoInfoText();
        UIFunctions.DoClothingWearButton();
    }

    /// <summary>
    /// Turns off collider and renderer on every revealed helper and forgets them. It also clears
    /// lastCollidersVisible so the next deployable rescans.
    /// </summary>
    void HideVisibleColliders()
    {
        lastCollidersVisible = string.Empty;
        for (int i = 0; i < currentVisibleColliders.Count; i++)
        {
            currentVisibleColliders[i].GetComponent<Collider>().enabled = false;
            currentVisibleColliders[i].GetComponent<Renderer>().enabled = false;
        }
        currentVisibleColliders.Clear();
    }






    /// <summary>
    /// Handles a use press, where primary is the main action. It dispatches on CurrentItem's type,
    /// and each branch is throttled by nextFire.
    /// </summary>
    public void TriggerObject(bool primary)
    {

        if (playerDeath.isDead == true) {
            return;
        }

        if (CurrentItem == null)
        {
            return;
        }

        if (playerDeath.isDead == true) {
            return;
        }


        Debug.Log("triggerObject");

        // Hand-held non-tools (no type, cookable non-drinks, smeltables, clothing) swing with
        // their primary or secondary animation state, and the hit resolves when DoAnimation
        // finishes. The 0.4 s cooldown may be shorter than fireTime, but DoAnimation ignores a
        // call while a swing is running.
        if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.None || (CurrentItem.isCookable && CurrentItem.InventoryItemTypeObject != Inventory_Item.InventoryItemType.ConsumableDrink) || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Smeltable || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Clothing)
        {
            if (Time.time > nextFire && primary)
            {
                // param is read before setAnimParam runs, so the animation uses the value held
                // before that call.
                float param = CurrentItem.animParam;
                CurrentItem.setAnimParam();
                StartCoroutine(DoAnimation(CurrentItem.WeaponAnimationState, param));
                nextFire = Time.time + 0.4f;
            }
            else if (Time.time > nextFire && !primary)
            {
                float param = CurrentItem.animParam;
                CurrentItem.setAnimParam();
                StartCoroutine(DoAnimation(CurrentItem.WeaponSecondaryAnimationState, param));
                nextFire = Time.time + 0.4f;
            }
        }
        else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
        {
            // Consumes one use. The cooldown is the item's fireTime, stats are raised, durability
            // drops by one, and the item is re-equipped so a used-up item is replaced by the
            // selection's new state.
            if (Time.time > nextFire && primary)
            {
                nextFire = Time.time + CurrentItem.fireTime;
                float param = CurrentItem.animParam;

                // Drinks are always called water in the chat message; food uses its item name.
                string name = "water";
                if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood)
                {
                    name = CurrentItem.ItemName;
                }
                float healthForConsume = 0f;
                ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You consumed") + " " + name + ".");

                if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood)
                {
                        // Food gives stamina at three times its HungerHealAmount, so 10 hunger
                        // gives 30 stamina. Drinks reuse HungerHealAmount for thirst.
                        PlayerFunctions.AddPlayerStamina(CurrentItem.HungerHealAmount * 3);
                        PlayerFunctions.AddPlayerHunger(CurrentItem.HungerHealAmount);
                        UIFunctions.UpdatePlayerProgressBars();

                }
                else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
                {
                    PlayerFunctions.AddPlayerThirst(CurrentItem.HungerHealAmount);
                    UIFunctions.UpdatePlayerProgressBars();
                }
                InventoryItemFunctions.DamageUseInventoryItem(1);
                WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
                UIFunctions.RefreshConstantInventory();

            }
        }
        else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.FirstAid || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Painkillers)
        {
            // First aid and painkillers are timed by ConsumeUI; WearWeapon cancels that progress
            // whenever the item changes.
            if (Time.time > nextFire && primary)
            {
                nextFire = Time.time + CurrentItem.fireTime;
                GameObject.Find("ConsumeUI").GetComponent<ConsumeUI>().StartProgress(CurrentItem);
            }
        }
        else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)
        {
            if (primary)
            {

                // Ammo is counted per gun name by GunAmmoManager. An empty clip only prints a
                // message, at most once every 2 s.
                if (gunManager.GetCurrentAmmo(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName) < 1)
                {
                    if (Time.time > nextFire)
                    {
                        ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You have no ammo to reload") + ".");
                        nextFire = Time.time + 2;
                    }
                }
                else
                {
                    if (Time.time > nextFire)
                    {
                        // One round is deducted before the shot resolves, and the fire rate is the
                        // item's fireTime.
                        gunManager.DeductGunAmmo(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName, 1);
                        UIFunctions.DoAmmoInfoText();
                        string animTrigger = string.Empty;
                        if (CurrentItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Rifle || CurrentItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.AKG || CurrentItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.UMP) {
                            BulletEffectsSoundsManager.instance.PlayMyRifleShotSound(playerTrans.position);
                            animTrigger = "ShootRifle";
                        } else if (CurrentItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Pistol || CurrentItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Uzi) {
                            BulletEffectsSoundsManager.instance.PlayMyPistolShotSound(playerTrans.position);
                            animTrigger = "ShootPistol";
                        }
                        playerController.m_Animator.SetTrigger(animTrigger);
                        currentWeaponMuzzleFlash.Play();
                        nextFire = Time.time + CurrentItem.fireTime;

                        // Raycast damage applies only when the camera yaw is within 60 degrees of
                        // the player's, the same window that shows the crosshair. Outside it the
                        // shot still costs ammo and plays its sound and flash.
                        float angle = Mathf.DeltaAngle(playerTrans.rotation.eulerAngles.y, cam.transform.rotation.eulerAngles.y);

                        Debug.Log("angle: " + angle);
                        if (angle > -60 && angle < 60)
                        {
                            DoGunRaycastDetection();
                        }
                    }
                }
            }
        }
        else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Tool)
        {
            // Tools also require that no swing is in progress.
            if (Time.time > nextFire && primary && !isFiring)
            {
                float param = CurrentItem.animParam;
                CurrentItem.setAnimParam();
                StartCoroutine(DoAnimation(CurrentItem.WeaponAnimationState, param));
                nextFire = Time.time + 0.4f;
            }
        }
        else if (CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Deployable)
        {
            // Deploy attempts are limited to one per second, failed ones included.
            if (Time.time < nextFire)
            {
                return;
            }

            if (CurrentDeployingObject != null)
            {
                nextFire = Time.time + 1f;
                // On success the master client is asked to spawn the object at the preview's
                // snapped position and rotation. One item is removed from the selected slot of
                // inventory 0, and the new inventory string is stored in MultiplayerMemory.
                if (CurrentDeployingObject.GetComponent<DeployableObjectController>().TryDeploy())
                {
                    DeployableObjectController currDeployable = CurrentDeployingObject.GetComponent<DeployableObjectController>();
                    Debug.Log("deploy!");
                    GameObject.Find("MULTIPLAYER").GetComponent<RpcHandler>().DeployObj(PhotonTargets.MasterClient, CurrentItem.ItemName, currDeployable.GetLastSnappedPos(), currDeployable.GetLastSnappedRotation(), CurrentItem.CanStoreItems);
                    List<Inventory_Item> list = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItemFunctions.GetInventoryItems(0), InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
                    MultiplayerMemory.instance.PlayerInventory = InventoryItemFunctions.ParseInventoryItemsToString(list);
                    UIFunctions.RefreshConstantInventory();
                    // The preview is destroyed before re-equipping so that WearWeapon spawns a
                    // fresh one if items remain in the slot.
                    Destroy(CurrentDeployingObject);
                    CurrentDeployingObject = null;
                    WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());

                    // WearWeapon hides helpers only while a preview exists, and the preview is
                    // already null here, so they are hidden explicitly once the slot holds the
                    // empty item.
                    if (InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "empty")
                    {
                        HideVisibleColliders();
                    }
                }
                else
                {
                    ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You cannot place this here") + ".");
                }

            }
        }


    }

    /// <summary>
    /// Primary activates and secondary takes whatever PlayerHitCollider is touching, both on the
    /// shared 1 s cooldown. Nothing happens if that object is absent.
    /// </summary>
    public void TryInteract(bool primary)
    {

        if (playerDeath.isDead == true) {
            return;
        }


        if ((nextFire < Time.time) && primary)
        {
            nextFire = Time.time + 1f;
            if (GameObject.Find("PlayerHitCollider") != null)
            {
                // Touching the object named Daylight Water clears the cooldown, so activation can
                // repeat on every press.
                if (GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject != null && GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.name == "Daylight Water")
                {
                    nextFire = 0f;
                }
                GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().ActivateObject();
            }
        }
        else if (nextFire < Time.time && !primary)
        {
            nextFire = Time.time + 1f;
            if (GameObject.Find("PlayerHitCollider") != null)
            {
                GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().TakeObject();
                // Redraws the action button for the selection after taking.
                UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
            }
        }
    }

    /// <summary>
    /// Coroutine for one swing. It sets the animator float to param, waits the item's fireTime,
    /// resets the float to 0 and only then applies the hit, so damage lands at the end of the
    /// swing. A call while another swing runs does nothing. The hit uses whatever item is equipped
    /// when the wait ends.
    /// </summary>
    public IEnumerator DoAnimation(string str, float param)
    {
        if (!isFiring)
        {
            isFiring = true;
            playerController.m_Animator.SetFloat(str, param);
            yield return new WaitForSeconds(CurrentItem.fireTime);
            playerController.m_Animator.SetFloat(str, 0);
            isFiring = false;
            CheckRaycastCollisionAction();
        }
        StopCoroutine(DoAnimation(str, 0));
        yield return null;
    }

    /// <summary>
    /// Fires one hitscan shot from the screen centre up to 3000 units and applies damage by tag. It
    /// then plays impact effects locally and sends the shot to the other clients.
    /// </summary>
    void DoGunRaycastDetection()
    {
        Ray ray = cam.ScreenPointToRay(new Vector3((Screen.width / 2), (Screen.height / 2), 0));

        // Recoil: reduces the camera's pitch target by a random 0.5 to 1.0 on every shot.
        OrbitCam._pitchObjective -= Random.Range(0.5f, 1.0f);

        RaycastHit hit;

        float distance = 0f;
        string tag = string.Empty;
        string name = string.Empty;
        Vector3 pos = Vector3.zero;
        Vector3 point = Vector3.zero;

        if (Physics.Raycast(ray.origin, ray.direction, out hit, 3000))
        {

            Collider collider = hit.collider;
            distance = hit.distance;
            tag = collider.tag;
            name = collider.name;
            pos = collider.transform.position;
            point = hit.point;



            // Only tags listed in the weapon's TagsUsableWith take damage.
            if (CurrentItem.TagsUsableWith.Contains(tag))
            {
                int damage = (int)CurrentItem.DamageAmount;

                // Head hits damage the player through the parent's collider at double damage, so
                // 25 becomes 50, and are reported as headshots.
                if(tag == "PlayerHead") {
                    collider = collider.transform.parent.GetComponent<Collider>();
                    damage = damage * 2;
                    DamageOtherPlayer(collider, damage, true);
                } else if (tag == "enemy") {
                    collider.GetComponent<MobHealth>().GetHit(damage);
                } else {
                    DamageOtherPlayer(collider, damage);
                }
            }
            Debug.Log("HIT: " + tag + ", " + name);
        }

        // Runs even on a miss, with point, name and tag still at their defaults. The returned
        // effect id is relayed so other clients can draw the same impact.
        int FX = BulletEffectsSoundsManager.instance.DoParticleEffects(point, name, tag);
        rpcHandler.TellOtherPlayersBulletData(PhotonTargets.Others, playerTrans.position, point, FX);
    }

    /// <summary>
    /// Resolves a finished swing. Melee weapons first use the object in the PlayerHitCollider
    /// trigger, then fall back to a 30-unit centre ray that only damages buildings within 6 units.
    /// Other range types use a 60-unit ray against enemies. Each hit with a degradable item costs
    /// 30 durability, except cooking at a fire.
    /// </summary>
    void CheckRaycastCollisionAction()
    {
        if (InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemRangeType == Inventory_Item.InventoryRangeType.Melee)
        {
            bool hitSomething = false;
            if (GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject != null)
            {
                Collider collision = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.GetComponent<Collider>();
                string tag = collision.tag;
                if (CurrentItem.TagsUsableWith.Contains(tag))
                {
                    if (tag == "tree")
                    {
                        collision.GetComponent<Tree>().UseObject();
                        hitSomething = true;
                        if (CurrentItem.ItemDegradable)
                        {
                            int damageDegrade = 30;
                            InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                        }
                    }

                    else if (tag == "rock")
                    {
                        collision.GetComponent<Rock>().UseObject();
                        hitSomething = true;
                        if (CurrentItem.ItemDegradable)
                        {
                            int damageDegrade = 30;
                            InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                        }

                    }
                    else if (tag == "enemy")
                    {
                        hitSomething = true;
                        if (CurrentItem.ItemDegradable)
                        {
                            int damageDegrade = 30;
                            InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                        }

                        int damage = (int)CurrentItem.DamageAmount;
                        collision.GetComponent<MobHealth>().GetHit(damage);
                    }
                    else if (tag == "OtherPlayer")
                    {
                        hitSomething = true;
                        if (CurrentItem.ItemDegradable)
                        {
                            int damageDegrade = 30;
                            InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                        }

                        int damage = (int)CurrentItem.DamageAmount;
                        DamageOtherPlayer(collision, damage);
                    }
                    else if (tag == "fire")
                    {
                        collision.GetComponent<Fire_Cook>().TryCook();
                        hitSomething = true;
                    }
                }
            }
            // Buildings are reached by the ray rather than the trigger. The 6-unit limit is
            // measured from the player to the collider's transform, not to the hit point.
            if (!hitSomething)
            {
                Ray ray = cam.ScreenPointToRay(new Vector3((Screen.width / 2), (Screen.height / 2), 0));


                RaycastHit hit;

                if (Physics.Raycast(ray.origin, ray.direction, out hit, 30))
                {
                    Debug.DrawRay(ray.origin, ray.direction * 10);
                    float distance = hit.distance;
                    string tag = hit.collider.tag;
                    Collider collider = hit.collider;
                    float buildGrabDistance = 6f;
                    if (CurrentItem.TagsUsableWith.Contains(tag) && Vector3.Distance(playerTrans.position, collider.transform.position) < buildGrabDistance)
                    {
                        if (tag == "BuildingFoundation")
                        {
                            hitSomething = true;
                            GameObject parent = null;
                            // Damage goes to the parent object when there is one, otherwise to the
                            // hit object itself, and that object must carry BuildingDamageObject.
                            if (collider.transform.parent == null)
                            {
                                parent = collider.gameObject;
                            }
                            else
                            {
                                parent = collider.transform.parent.gameObject;
                            }

                            parent.GetComponent<BuildingDamageObject>().UseObject();
                            if (CurrentItem.ItemDegradable)
                            {
                                int damageDegrade = 30;
                                InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                            }
                        }
                        else if (tag == "BuildingWood")
                        {
                            hitSomething = true;

                            GameObject parent = null;
                            if (collider.transform.parent == null)
                            {
                                parent = collider.gameObject;
                            } else
                            {
                                parent = collider.transform.parent.gameObject;
                            } 
                                           
                            parent.GetComponent<BuildingDamageObject>().UseObject();
                            if (CurrentItem.ItemDegradable)
                            {
                                int damageDegrade = 30;
                                InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            Ray ray = cam.ScreenPointToRay(new Vector3((Screen.width / 2), (Screen.height / 2), 0));


            RaycastHit hit;

            if (Physics.Raycast(ray.origin, ray.direction, out hit, 60))
            {
                float distance = hit.distance;
                string tag = hit.collider.tag;

                if (CurrentItem.TagsUsableWith.Contains(tag))
                {
                    if (tag == "enemy")
                    {
                        if (CurrentItem.ItemDegradable)
                        {
                            int damageDegrade = 30;
                            InventoryItemFunctions.DamageUseInventoryItem(damageDegrade);
                        }
                        // Ranged swing damage adds the item's damage to the damage of the item
                        // class named by currentAmmoUsing.
                        int damage = (int)CurrentItem.DamageAmount + (int)InventoryItemList.getItemClass(currentAmmoUsing).DamageAmount;
                        hit.collider.GetComponent<MobHealth>().GetHit(damage);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refills the selected gun's clip from the first bullet stack in the inventory. The cooldown
    /// is set first, so even a reload that returns early blocks actions for 2.2 s.
    /// </summary>
    public void ReloadCurrentGun()
    {
        nextFire = Time.time + 2.2f;

        /*detect bullet type*/
        Inventory_Item gunItem = InventoryItemFunctions.GetSelectedConstantInventoryItem();
        if(InventoryItemFunctions.CheckForFirstItemByItemAmmoType(Inventory_Item.InventoryAmmoType.Bullet).ItemName == "empty")
        {
            return;
        }
        int NumAmmo = (int)InventoryItemFunctions.CheckForFirstItemByItemAmmoType(Inventory_Item.InventoryAmmoType.Bullet).ItemAmount;
        // Rounds needed to fill the clip; with a max of 30 and 12 loaded, this gives 18.
        int maxLoadNeeded = (int)gunManager.FindGun(gunItem.ItemName).MaxAmmoPerClip - (int)gunManager.FindGun(gunItem.ItemName).CurrentAmmoInClip;
        if (maxLoadNeeded == 0)
        {
            return;//magazine full so dont reload
        }

        if (NumAmmo == 0)
        {
            return;//user has no ammo so dont reload
        }


        string animTrigger = string.Empty;

        if (gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Rifle || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.UMP || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.AKG) {
            animTrigger = "ReloadRifle";
        } else if (gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Pistol || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Uzi) {
            animTrigger = "ReloadPistol";
        }
        playerController.m_Animator.SetTrigger(animTrigger);

        // With 50 bullets the clip is filled to max and 18 are deducted. With 10 bullets the clip
        // becomes 12 + 10 = 22 and all 10 are deducted.
        if (NumAmmo >= maxLoadNeeded)
        {
            gunManager.SetGunAmmo(gunItem.ItemName, (int)gunItem.MaxAmmoPerClip);
            InventoryItemFunctions.DeductAnItem(InventoryItemFunctions.CheckForFirstItemByItemAmmoType(Inventory_Item.InventoryAmmoType.Bullet).ItemName, maxLoadNeeded);
        }
        else
        {
            gunManager.SetGunAmmo(gunItem.ItemName, (int)gunManager.FindGun(gunItem.ItemName).CurrentAmmoInClip + NumAmmo);
            InventoryItemFunctions.DeductAnItem(InventoryItemFunctions.CheckForFirstItemByItemAmmoType(Inventory_Item.InventoryAmmoType.Bullet).ItemName, NumAmmo);
        }
        UIFunctions.DoAmmoInfoText();
    }

    /// <summary>
    /// Flips aiming with the selected gun. Entering aim narrows the view and divides mouse
    /// sensitivity, and leaving undoes both, so entries and exits must alternate. Without a scope
    /// the camera moves closer over the shoulder and keeps the crosshair; with a scope the overlay
    /// replaces the crosshair and the body is hidden.
    /// </summary>
    public void ToggleAimGun()
    {
        isAimingGun = !isAimingGun;

        Inventory_Item gunItem = InventoryItemFunctions.GetSelectedConstantInventoryItem();

        string animTrigger = string.Empty;

        if (gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Rifle || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.UMP || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.AKG) {
            animTrigger = "AimingRifle";
        } else if (gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Pistol || gunItem.InventoryItemGunTypeObject == Inventory_Item.InventoryItemGunType.Uzi) {
            animTrigger = "AimingPistol";
        }

        if (isAimingGun)
        {

            if (playerTrans == null)
            {
                playerTrans = GameObject.FindWithTag("Player").transform;
            }

            playerChar.IsAimingWeapon = true;
            playerController.m_Animator.SetBool(animTrigger, true);

            string currentScope = gunManager.FindGun(gunItem.ItemName).CurrentScopeAttached;

            ScopeChangeHolder.SetActive(false);
            lastSensitivityChange = 1f;

            if(currentScope == string.Empty)
            {
                // No scope: sensitivity is divided by 10, so 5 becomes 0.5, and the field of view
                // comes from the item's GunRangeZoom.
                lastSensitivityChange = 10f;
                crosshairObject.SetActive(true);
                cam.fieldOfView = gunItem.GunRangeZoom;
                OrbitCam.DEFAULT_DISTANCE = 2f;
                OrbitCam.SetTargetOffset(new Vector3(0.65f, 2.1f, -0.4f));
                OrbitCam.MOUSE_SENSITIVITY /= lastSensitivityChange;
            }
            else
            {
                // Scoped: sensitivity is divided by 15. Red dot and holographic scopes use a field
                // of view of 30 and the 4x scope uses 10. Any other scope name still hides the
                // crosshair and body but shows no overlay.
                lastSensitivityChange = 15f;
                crosshairObject.SetActive(false);
                OrbitCam.MOUSE_SENSITIVITY /= lastSensitivityChange;
                if (currentScope == "Red dot scope") {
                    cam.fieldOfView = 30;
                    RedDotScope.SetActive(true);
                } else if(currentScope == "Holographic scope") {
                    cam.fieldOfView = 30;
                    HolographScope.SetActive(true);
                } else if (currentScope == "4x scope") {
                    cam.fieldOfView = 10;
                    FourXScope.SetActive(true);
                }
                PlayerVisuals.SetActive(false);
            }

        }
        else
        {
            playerController.m_Animator.SetBool(animTrigger, false);
            cam.fieldOfView = 60;
            playerChar.IsAimingWeapon = false;
            ScopeChangeHolder.SetActive(true);
            RedDotScope.SetActive(false);
            HolographScope.SetActive(false);
            FourXScope.SetActive(false);
            PlayerVisuals.SetActive(true);
            // Restores the crosshair to the state Update last chose rather than forcing it on.
            crosshairObject.SetActive(isShowingCrosshair);
            OrbitCam.DEFAULT_DISTANCE = 3f;
            OrbitCam.SetTargetOffset(new Vector3(0.65f, 2.45f, -0.4f));
            // Multiplies back by the factor stored on entry, so 0.5 × 10 = 5.
            OrbitCam.MOUSE_SENSITIVITY *= lastSensitivityChange;

        }
        UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
    }

    /// <summary>
    /// Applies a hit to another player's networked object. It adds to this player's DamageDealt
    /// property, updates the enemy health bar, and on a kill updates scores, placing and chat,
    /// before sending the damage RPC. The collider must carry a PhotonView and a PlayerCombat.
    /// </summary>
    void DamageOtherPlayer(Collider hitCollider, int hitDmg, bool isHeadShot = false)
    {

        int viewId = hitCollider.GetComponent<PhotonView>().viewID;
        PhotonPlayer owner = hitCollider.GetComponent<PhotonView>().owner;


        PhotonView photonView = PhotonView.Find(viewId);

        // Damage is counted even when the target is already below 1 health; the return below skips
        // only the bar, the kill handling and the RPC.
        int newDamageDealtScore = (int)PhotonNetwork.player.CustomProperties["DamageDealt"] + hitDmg;//keep track of damage dealt by this player
        PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "DamageDealt", newDamageDealtScore } });
        if(hitCollider.GetComponent<PlayerCombat>().Health < 1) {
            return;
        }

        // A kill is judged from the locally known Health; for example, health 20 hit for 25 leaves
        // -5, which counts as a kill.
        int remainingHealth = hitCollider.GetComponent<PlayerCombat>().Health - hitDmg;
        // The bar shows the remaining health against PlayerFunctions.MaxValue.
        enemyStatBar.GetComponent<EnemyStatBar>().HitEnemy(PlayerFunctions.MaxValue, remainingHealth);

        //detect killshot
        if(remainingHealth < 1)
        {//update current players kill score
            // Kill bookkeeping: this player's kills go up by one, the victim's KilledBy is set to
            // this player's nickname, and the room's PlayersLeftCount goes down by one.
            int newKills = (int)PhotonNetwork.player.CustomProperties["PlayerKills"] + 1;
            PhotonNetwork.player.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "PlayerKills", newKills } });

            //tell the killed player who killed them
            owner.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "KilledBy", PhotonNetwork.player.NickName } });


            //update overall room players left to see if game can end
            int playersLeftCount = (int)PhotonNetwork.room.CustomProperties["PlayersLeftCount"] - 1;//decrement players left
            PhotonNetwork.room.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "PlayersLeftCount", playersLeftCount } });
            // Placing is the PlayersLeftCount read back here plus one, clamped to at least 1.
            int positionKill = (int)PhotonNetwork.room.customProperties["PlayersLeftCount"] + 1;//placing of the killed player
            if (positionKill == 0)
            {
                positionKill = 1;
            }
            owner.SetCustomProperties(new ExitGames.Client.Photon.Hashtable() { { "PositionKilled", positionKill } });


            //chat messages
            string killShotMessage = "You killed " + owner.NickName;
            if (isHeadShot)
            { //clarify if headshot
                killShotMessage += " with a headshot" ;
            }
            ChatFunctions.AddChatMessage("game", killShotMessage + "!");//chat just you killed this dood

            string getShotMessage = owner.NickName + " has been killed by " + PhotonNetwork.player.NickName;
            if(isHeadShot) { //clarify if headshot
                getShotMessage += " with a headshot";
            }
            ChatFunctions.AddChatMessageToServer(getShotMessage + "!");//chat for server to say so
        }


        // Sent last, after all kill bookkeeping, with the same damage value used above.
        photonView.RPC("a", owner, new object[] { hitDmg }); //damage the other client, not this client or server
    }

}
