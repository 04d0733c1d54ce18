/*
 * Runs an endless pizza-delivery mission as a state machine stepped each frame: Start_Mission
 * loads a delivery car, boxes tagged Steal and their pointer arrows from Resources, then
 * Update_Mission_Steal moves Mission_Steal_State through briefing wait, pickup, return and
 * hand-in. Button_UP puts a box in the IK hand and Button_Down loads it into the car, raising
 * Steal_Count, while the public Count_Mission and isRetransform_Pizza fields drive the later
 * steps. Each hand-in pays money, adds seconds, raises the level and activates more random
 * waypoints via ChangeMissions. End_Mission, on timeout or a destroyed car, resets state and calls
 * Clean_All to destroy spawned objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission_Pizza_infin : MonoBehaviour
{
    private Mission_Controller scr_Mission_Controller;
    private Localization scr_Localization;
    private UI_Time_Manager scr_UI_Time_Manager;
    private IK_Manager _IK_Manager;
    private HP_obj _HP_obj;

    /// <summary>
    /// Root of the instantiated car prefab; destroying it removes the car, its child temp_Car and
    /// everything under it.
    /// </summary>
    [HideInInspector]
    private GameObject temp_Car_obj;
    [HideInInspector]
    private GameObject temp_Car;
    [HideInInspector]
    private GameObject temp_CarArrow;
    /// <summary>
    /// Container spawned from the pizza prefab; box arrows and dropped boxes are parented here, so
    /// destroying it removes them together.
    /// </summary>
    [HideInInspector]
    private GameObject temp_Boxes;
    [HideInInspector]
    private GameObject temp_Waypoints_father;
    /// <summary>
    /// Box currently held in the hand, or null; Button_Down only acts while it is set.
    /// </summary>
    public GameObject temp_pick_obj;

    [HideInInspector]
    public GameObject Player;

    public RadarTarget[] Waypoints;

    /// <summary>
    /// Steal_Boxes, Arrow_Boxes, RadarTarget_Pizza and old_position_pizza are parallel arrays
    /// indexed by the same box number.
    /// </summary>
    private GameObject[] Steal_Boxes;
    private GameObject[] Arrow_Boxes;

    /// <summary>
    /// 0 = load objects, 1 = briefing wait, 2 = collecting, 3 = wait for Count_Mission to reach the
    /// level, 4 = wait for hand-in; Mission_Steal_Next_State performs each transition.
    /// </summary>
    private int Mission_Steal_State;
    private int Waypoints_Current;
    private int Count_ = 3;  //колличество ящиков для доставки
    /// <summary>
    /// Boxes loaded into the car in the current round; Count_ - Steal_Count is shown as free
    /// places.
    /// </summary>
    public int Steal_Count;

    private string temp_Name_prefab_car;
    private string temp_Name_prefab_obj;
    private string temp_Name_prefab_waypoints;
    private string Resource_folder;

    public float temp_Height;

    public bool isMission = false;

    public RadarTarget RadarTarget_finishPoint;
    public RadarTarget RadarTarget_startPoint;

    private RadarTarget RadarTarget_car;
    private RadarTarget[] RadarTarget_Pizza;

    private bool Load_Car_obj;
    private bool Load_Steel_obj;
    private bool isCarStop;
    private bool Load_WayPoints;
    private bool isTimer;

    private float timer_;  //время которое дается на пиццу
    private float mm;
    private float ss;

    public Text text_Time;
    public Text text_LVL;
    public Text text_Count;

    /// <summary>
    /// Last level for which ChangeMissions activated waypoints; ChangeMissions acts only when
    /// LVL_Mission exceeds it.
    /// </summary>
    private int temp_LVL_Mission;
    private int LVL_Mission;
    private int FreePlace_;
    private int RandomInt;
    private int Add_Money;

    /// <summary>
    /// A positive value is added to timer_ on the next update and then reset to zero, along with
    /// Add_Money.
    /// </summary>
    public float Add_Timer;
    /// <summary>
    /// Compared with LVL_Mission in state 3; each frame it grows, Steal_Count drops by one.
    /// </summary>
    public int Count_Mission;
    private int old_Count_Mission;

    /// <summary>
    /// When true, state 4 completes the hand-in, and missing boxes are put back at their saved
    /// positions.
    /// </summary>
    public bool isRetransform_Pizza;

    // Use this for initialization
    void Start()
    {
        // Only the car and pizza names are set; the waypoint name stays empty, so state 0 never
        // loads a waypoint prefab and Waypoints must already be filled, e.g. in the inspector or
        // by Import.
        Resource_folder = "Prefabs/Missions/Pizza/";

        temp_Name_prefab_car = "Pizza_Car_obj";
        temp_Name_prefab_obj = "Pizza_obj";
        temp_Name_prefab_waypoints = string.Empty;
        scr_Localization = Camera.main.GetComponent<Localization>();
        scr_Mission_Controller = Camera.main.GetComponent<Mission_Controller>();
        Player = GameObject.FindWithTag("Player");
    }

    private RadarTarget[] temp_Waypoints;

    // Update is called once per frame
    void Update()
    {
        // GetKey is true every frame the key is held, so the pickup and drop handlers run
        // repeatedly while pressed.
        if (Input.GetKey(KeyCode.E))
        {
            Button_UP();
        }
        if (Input.GetKey(KeyCode.F))
        {
            Button_Down();
        }
        Update_Mission_Steal();
    }


    private void Update_Mission_Steal()
    {

        //Отсчет времени до конца миссии
        if (isTimer)
        {
            timer_ -= Time.deltaTime;
            // Example: timer_ = 75.34 gives mm = 1 and ss = 75.3 - 60 = 15.3, shown as 1 : 15
            // because ShowTimer truncates ss.
            mm = Mathf.Floor(timer_ / 60);
            if (mm < 1)
            {
                ss = Mathf.Round(timer_ * 10) / 10;
            }
            else
            {
                ss = Mathf.Round(timer_ * 10) / 10 - 60 * mm;
            }
            ShowTimer(mm, ss, LVL_Mission, Count_ - Steal_Count);
        }

        if (isMission)
        {
            //Останавливаем машину после доставки
            if (isCarStop)
            {
                // Brakes by at most 1 unit of speed per frame; once velocity is exactly zero the
                // select control's use button is triggered once and the flag cleared.
                temp_Car.rigidbody.velocity = Vector3.MoveTowards(temp_Car.rigidbody.velocity, Vector3.zero, 1.0f);
                if (temp_Car.rigidbody.velocity == Vector3.zero)
                {
                    scr_Mission_Controller.scr_select_control.button_USE();
                    isCarStop = false;
                }
            }

            //если игрок уничтожил машину
            if (_HP_obj.HP <= 0)
            {
                // End_Mission clears isMission, but the timeout check below still runs in this
                // same frame.
                scr_Mission_Controller.EndMission(true);
                End_Mission();
                RadarTarget_car.RemoveTarget();
                // Started by name so the car stays visible for two seconds before Clean_Car
                // destroys it.
                StartCoroutine("Clean_Car", 2.0f);
            }

            //если время к окончанию миссии подошло
            if (timer_ <= 0)
            {
                scr_Mission_Controller.add_Message(0, 2, 0);
                End_Mission();
            }
        }
        //если миссия пересчитала колличество доставок
        if (Add_Timer > 0)
        {
            // Example: state 4 sets Add_Timer to 9, so 9 seconds are added here and reported with
            // the payout, then both are reset.
            timer_ += Add_Timer;
            scr_Mission_Controller.Message_AddTime((int)Add_Timer, Add_Money);

            Add_Timer = 0;
            Add_Money = 0;
        }

        switch (Mission_Steal_State)
        {
            case 1: //пауза до завершения брифинга миссии
                if (!scr_Mission_Controller.isBriefing)
                {
                    Mission_Steal_Next_State();
                }
                break;
            case 2: //ожидание сбора пиццы 
                    /* //считаем что 
                     * 1) если собрано колличество пиццы = Count_ 
                     * 2) либо собранная пицца Steal_Count равна LVL_Mission
                     * тогда переходим к следующему состоянию
                     */
                if (Steal_Count - Count_ == 0 | LVL_Mission - Steal_Count == 0)
                {
                    Mission_Steal_Next_State();
                }
                break;
            case 3: // пицы в машине достаточное колличество, можно возвращаться обратно
                if (LVL_Mission == Count_Mission)
                {
                    isRetransform_Pizza = false;
                    Mission_Steal_Next_State();
                }
                break;
            case 4: //сдача пиццы
                if (isRetransform_Pizza)
                {
                    // Resetting Count_Mission here also sets old_Count_Mission to zero at the end
                    // of this update, so the next increase is detected again.
                    Count_Mission = 0;
                    isRetransform_Pizza = false;
                    Mission_Steal_Next_State();
                }
                break;
        }

        if (isRetransform_Pizza)
        {
            // Refills up to LVL_Mission minus boxes already counted, clamped to the array size.
            // Example: level 3, Count_Mission 1, Steal_Count 1 checks only box 0, reactivating it
            // at its saved position if it is inactive.
            for (int i = 0; i < Mathf.Clamp(LVL_Mission - (Count_Mission + Steal_Count), 0, Steal_Boxes.Length); i++)
            {
                if (!Steal_Boxes[i].activeSelf)
                {
                    Steal_Boxes[i].SetActive(true);
                    Steal_Boxes[i].transform.position = old_position_pizza[i];
                    RadarTarget_Pizza[i].enabled = true;
                }
            }
            isRetransform_Pizza = false;
        }

        // Detects any rise since last frame, not its size, so Steal_Count drops by exactly one per
        // frame with an increase.
        if (Count_Mission > old_Count_Mission)
        {
            Steal_Count--;
        }

        old_Count_Mission = Count_Mission;
    }

    public void Start_Mission()
    {
        // Removes a car left from the previous run, since Clean_All does not destroy the car.
        if (temp_Car_obj)
        {
            Destroy(temp_Car_obj);
            temp_Car_obj = null;
        }

        Load_Car_obj = true;
        Load_Steel_obj = true;
        Load_WayPoints = true;
        temp_LVL_Mission = 0;
        LVL_Mission = 1;
        Count_Mission = 0;
        Steal_Count = 0;
        isMission = true;
        // With state 0 this loads the car, boxes and optional waypoints and moves to state 1; it
        // runs before _IK_Manager is fetched, which case 0 does not need.
        Mission_Steal_Next_State();

        // Two minutes to start; isTimer is only switched on later by ChangeMissions.
        timer_ = 120;
        PlayerPrefs.SetInt("MissionTime", 1);

        if (!_IK_Manager)
        {
            _IK_Manager = Player.GetComponent<IK_Manager>();
        }

        if (!scr_UI_Time_Manager)
        {
            scr_UI_Time_Manager = Camera.main.GetComponent<UI_Time_Manager>();
        }
        scr_UI_Time_Manager.Active_TimerPanel(true);

    }

    public void End_Mission()
    {


        _IK_Manager.Button_Pick.gameObject.SetActive(false);
        // Releases a held box first, which reparents it under temp_Boxes so Clean_All destroys it
        // with the container.
        Button_Down();

        _IK_Manager.mission = false;
        LVL_Mission = 0;
        isMission = false;
        scr_UI_Time_Manager.Active_TimerPanel(false);
        isTimer = false;
        // Returning to 0 lets the next Start_Mission reload everything through case 0.
        Mission_Steal_State = 0;
        Clean_All();
        RadarTarget_startPoint.gameObject.SetActive(true);
        RadarTarget_startPoint.enabled = true;
        scr_Mission_Controller.Radar_Icon(true);
        PlayerPrefs.SetInt("MissionTime", 0);
    }

    private void Mission_Steal_Next_State()
    {
        if (isMission)
        {
            switch (Mission_Steal_State)
            {
                case 0:

                    //Загружем машину
                    if ((Load_Car_obj) & (temp_Car_obj == null))
                    {
                        temp_Car_obj = Instantiate(Resources.Load(Resource_folder + temp_Name_prefab_car), Vector3.zero, Quaternion.identity) as GameObject;
                        // Requires a child named Car_pizza; HP, radar target and arrow all bind to
                        // this child, not to the prefab root.
                        temp_Car = temp_Car_obj.transform.Find("Car_pizza").gameObject;

                        //Указатель над машиной
                        temp_CarArrow = Instantiate(Resources.Load("Prefabs/Missions/Steal/Pointer"),
                                                         temp_Car.transform.position, temp_Car.transform.rotation) as GameObject;

                        temp_CarArrow.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                        temp_CarArrow.GetComponent<Look_at>().Pos_target = temp_Car;
                        temp_CarArrow.GetComponent<Look_at>().Height_offset = 4;
                        temp_CarArrow.SetActive(false);

                        _HP_obj = temp_Car.GetComponent<HP_obj>();

                        RadarTarget_car = temp_Car.GetComponent<RadarTarget>();
                        RadarTarget_car.enabled = true;
                        RadarTarget_finishPoint.enabled = false;
                    }

                    if ((Load_Steel_obj) & (temp_Boxes == null))
                    {
                        temp_Boxes = Instantiate(Resources.Load(Resource_folder + temp_Name_prefab_obj), Vector3.zero, Quaternion.identity) as GameObject;

                        // Collects every active object tagged Steal in the scene, including those
                        // just spawned; the array length sets the size of all parallel arrays.
                        Steal_Boxes = GameObject.FindGameObjectsWithTag("Steal");

                        Arrow_Boxes = new GameObject[Steal_Boxes.Length];
                        old_position_pizza = new Vector3[Steal_Boxes.Length];
                        RadarTarget_Pizza = new RadarTarget[Steal_Boxes.Length];

                        for (int i = 0; i < Steal_Boxes.Length; i++)
                        {
                            //Указатель 
                            Arrow_Boxes[i] = Instantiate(Resources.Load("Prefabs/Missions/Steal/Pointer"),
                                                         Steal_Boxes[i].transform.position, Steal_Boxes[i].transform.rotation) as GameObject;

                            Arrow_Boxes[i].transform.SetParent(temp_Boxes.transform);
                            Arrow_Boxes[i].GetComponent<Look_at>().Pos_target = Steal_Boxes[i];
                            Arrow_Boxes[i].SetActive(false);

                            RadarTarget_Pizza[i] = Steal_Boxes[i].GetComponent<RadarTarget>();

                            // Spawn positions are stored before boxes are hidden so later refills
                            // can put them back.
                            old_position_pizza[i] = Steal_Boxes[i].transform.position;
                            Steal_Boxes[i].SetActive(false);
                        }

                        // Only the first LVL_Mission boxes start visible; with level 1 that is box
                        // 0. This loop assumes at least LVL_Mission boxes were found.
                        for (int i = 0; i < LVL_Mission; i++)
                        {
                            Steal_Boxes[i].SetActive(true);
                            RadarTarget_Pizza[i].enabled = true;
                        }
                    }

                    //Загружем точки пути 
                    if (Load_WayPoints & temp_Name_prefab_waypoints != string.Empty)
                    {
                        temp_Waypoints_father = Instantiate(Resources.Load(Resource_folder + temp_Name_prefab_waypoints), Vector3.zero, Quaternion.identity) as GameObject;
                        Waypoints = temp_Waypoints_father.GetComponent<Waypoints_Manager>().Waypoints_RadarTarget;
                    }

                    Mission_Steal_State = 1;
                    break;
                case 1: //Выводим указатели над пиццей

                    // Arrows and radar show only for visible boxes and only while free places
                    // (Count_ - Steal_Count) remain.
                    _IK_Manager.ActiveSteal(true);

                    for (int i = 0; i < Steal_Boxes.Length; i++)
                    {
                        if ((Steal_Boxes[i].activeSelf) & (Count_ - Steal_Count > 0))
                        {
                            Arrow_Boxes[i].SetActive(true);
                            RadarTarget_Pizza[i].enabled = true;
                        }
                    }
                    Mission_Steal_State = 2;
                    // Activates waypoints for the current level; after case 4 has already done so,
                    // temp_LVL_Mission matches and this call does nothing.
                    ChangeMissions();
                    break;
                case 2: //ожидание сбора пиццы
                    // Leaving collection: the stealing mode is switched off and box arrows hidden,
                    // and the car arrow guides the player back.
                    _IK_Manager.ActiveSteal(false);

                    for (int i = 0; i < Steal_Boxes.Length; i++)
                    {
                        Arrow_Boxes[i].SetActive(false);
                    }

                    Mission_Steal_State = 3;
                    temp_CarArrow.SetActive(true);
                    break;
                case 3:  //выводим координаты машины
                    RadarTarget_finishPoint.gameObject.SetActive(true);
                    RadarTarget_finishPoint.enabled = true;
                    Mission_Steal_State = 4;
                    break;
                case 4: //обработка доставки
                    isCarStop = true;


                    RadarTarget_finishPoint.gameObject.SetActive(false);

                    // Example: finishing level 3 pays 60 and adds 5 to 14 seconds, since the
                    // integer Random.Range excludes 15.
                    Add_Money = LVL_Mission * 20;
                    scr_Mission_Controller.SaveLoadMoney(Add_Money);
                    Add_Timer = Random.Range(5, 15);
                    // The refill below uses the new level, so one more box can appear than in the
                    // previous round.
                    LVL_Mission++;

                    for (int i = 0; i < Mathf.Clamp(LVL_Mission - (Count_Mission + Steal_Count), 0, Steal_Boxes.Length); i++)
                    {
                        if (!Steal_Boxes[i].activeSelf)
                        {
                            Steal_Boxes[i].SetActive(true);
                            Steal_Boxes[i].transform.position = old_position_pizza[i];
                            RadarTarget_Pizza[i].enabled = true;
                        }
                    }

                    ChangeMissions();
                    // Jumps straight back to collection by running case 1 immediately in the same
                    // call.
                    Mission_Steal_State = 1;
                    Mission_Steal_Next_State();
                    break;
            }
        }
    }
    /// <summary>
    /// Removes radar entries before destroying their objects; the car is left in place and only
    /// destroyed by Clean_Car or the next Start_Mission.
    /// </summary>
    void Clean_All()
    {
        RadarTarget_car.RemoveTarget();
        if (RadarTarget_finishPoint.is_added_To_Radar)
        {
            RadarTarget_finishPoint.RemoveTarget();
        }
        if (temp_Boxes)
        {
            for (int i = 0; i < Steal_Boxes.Length; i++)
            {
                // Non-short-circuit &; only boxes registered on the radar with a radar reference
                // are removed.
                if (RadarTarget_Pizza[i].is_added_To_Radar & RadarTarget_Pizza[i].radar)
                {
                    RadarTarget_Pizza[i].RemoveTarget();
                }
            }

            Destroy(temp_Boxes);
        }
        for (int i = 0; i < Waypoints.Length; i++)
        {
            if (Waypoints[i].is_added_To_Radar)
            {
                Waypoints[i].RemoveTarget();
                // Deactivation returns each waypoint to the inactive pool ChangeMissions draws
                // from.
                Waypoints[i].gameObject.SetActive(false);
            }
        }
        if (temp_Waypoints_father)
        {
            Destroy(temp_Waypoints_father);
        }

        Destroy(temp_CarArrow);
        temp_CarArrow = null;
        temp_Boxes = null;
        temp_pick_obj = null;

        Resources.UnloadUnusedAssets();
        // Start_Mission sets both flags true again, so cleared objects are reloaded on the next
        // run.
        Load_Car_obj = false;
        Load_Steel_obj = false;
    }

    IEnumerator Clean_Car(float timer)
    {
        yield return new WaitForSeconds(timer);
        // Skips destruction when the car is already gone, e.g. after a restart cleared it.
        if (temp_Car)
        {
            Destroy(temp_Car_obj);
            temp_Car = null;
            temp_Car_obj = null;
            Resources.UnloadUnusedAssets();
        }
    }
    public void Button_UP()
    {
        //если рука смотрит на объект с Tag Steal
        if (_IK_Manager && _IK_Manager._hit.collider && _IK_Manager._hit.collider.gameObject.tag == "Steal")
        {
            //если не стреляем
            if (!scr_Mission_Controller.Button_Fire.gameObject.activeSelf)
            {
                //джоинтим объект к руке
                temp_pick_obj = _IK_Manager._hit.collider.gameObject;
                // Kinematic with its collider off, the box rides the hand transform without
                // physics or further hits.
                temp_pick_obj.rigidbody.isKinematic = true;
                //с позиционируем с рукой который взял обьект
                temp_pick_obj.transform.SetParent(_IK_Manager.steal.transform);
                temp_pick_obj.transform.position = _IK_Manager.steal.transform.position;
                temp_pick_obj.transform.rotation = _IK_Manager.steal.transform.rotation;
                temp_pick_obj.collider.enabled = false;

                // Static flag, shared by every IK_Manager rather than this player's instance only.
                IK_Manager.current_is_stealing = true;
                _IK_Manager.IK_Goal_Stealing_LH = temp_pick_obj.transform.FindChild("IK_GOAL_LH");
                _IK_Manager.IK_Goal_Stealing_RH = temp_pick_obj.transform.FindChild("IK_GOAL_RH");

                _IK_Manager.Button_Pick.sprite = _IK_Manager.Sprite_Down;

                temp_CarArrow.SetActive(true);

                //Здесь происхлдит удаление стрелочек из под ящиков независимо от уровня
                for (int i = 0; i < Steal_Boxes.Length; i++)
                {
                    Arrow_Boxes[i].SetActive(false);
                }
                scr_Mission_Controller.Button_Next_Gun.enabled = false;
            }
            else
            {
                // Picking up is refused while the fire button is visible; the controller shows a
                // message instead.
                scr_Mission_Controller.add_Message(4, 0, 0);
            }
        }
    }

    public void Button_Down()
    {
        //если в руке что-то есть
        if (temp_pick_obj != null)
        {
            //если рядом с игроком есть машинка с pizza
            RaycastHit hit;
            // Casts 2 units along the player's facing from half a unit above its position, so only
            // a car directly ahead counts.
            if (Physics.Raycast(new Vector3(Player.transform.position.x, Player.transform.position.y + 0.5f, Player.transform.position.z),
                Player.transform.forward, out hit, 2f))
            {
                if (hit.collider.tag == "TrafficCar")
                {
                    // The hit collider must be a direct child of the Car_pizza object; any other
                    // TrafficCar just gets the box dropped.
                    if (hit.collider.gameObject.transform.parent.name == "Car_pizza")
                    {
                        // A loaded box is hidden and removed from radar; it returns only through
                        // the refill loops.
                        Steal_Count++;
                        temp_pick_obj.GetComponent<RadarTarget>().enabled = false;
                        temp_pick_obj.SetActive(false);
                    }
                }
            }

            // Runs whether or not the box was loaded, so a box dropped elsewhere stays where it
            // fell and keeps physics again.
            temp_pick_obj.transform.SetParent(temp_Boxes.transform);
            IK_Manager.current_is_stealing = false;
            temp_pick_obj.rigidbody.isKinematic = false;
            temp_pick_obj.collider.enabled = true;
            temp_pick_obj = null;
            temp_CarArrow.SetActive(false);


            for (int i = 0; i < Steal_Boxes.Length; i++)
            {
                // The box just loaded is inactive, so only boxes still lying around get their
                // arrow back.
                if (Steal_Boxes[i].activeSelf)
                {
                    Arrow_Boxes[i].SetActive(true);
                }
            }
            scr_Mission_Controller.Button_Next_Gun.enabled = true;
        }
    }

    public void Exit_Car(bool isExitCar)
    {
        if (isExitCar)
        {
            // With true in states 3 or 4 the car arrow and radar marker appear; in any other state
            // the mission falls back to collection by rerunning case 1.
            if (Mission_Steal_State == 3 | Mission_Steal_State == 4)
            {
                temp_CarArrow.SetActive(isExitCar);
                RadarTarget_car.enabled = isExitCar;
            }
            else
            {
                //Если ему вздумали сделать Выйти из машины не вовремя
                Mission_Steal_State = 1;
                Mission_Steal_Next_State();
            }
        }
        else
        {
            // With false the car arrow and its radar marker are hidden.
            temp_CarArrow.SetActive(isExitCar);
            RadarTarget_car.enabled = isExitCar;
        }
    }
    private void ChangeMissions()
    {
        // Runs once per level rise; repeat calls at the same level do nothing.
        if (temp_LVL_Mission < LVL_Mission)
        {
            int temp_Waypoints_Count;
            // The level is capped at the waypoint count. Example: 5 waypoints and level 7 give 5
            // picks and LVL_Mission becomes 5.
            if (LVL_Mission > Waypoints.Length)
            {
                temp_Waypoints_Count = Waypoints.Length;
                LVL_Mission = temp_Waypoints_Count;
            }
            else
            {
                temp_Waypoints_Count = LVL_Mission;
            }

            scr_Mission_Controller.add_Message(1, 1, LVL_Mission);

            temp_Waypoints = new RadarTarget[temp_Waypoints_Count];
            for (int i = 0; i < temp_Waypoints_Count; i++)
            {
                RandomInt = Random.Range(0, Waypoints.Length);
                // Rerolls until an inactive waypoint is found; activating it right away keeps
                // later picks from repeating it.
                while (Waypoints[RandomInt].gameObject.activeSelf)
                {
                    RandomInt = Random.Range(0, Waypoints.Length);
                }
                Waypoints[RandomInt].gameObject.SetActive(true);
                temp_Waypoints[i] = Waypoints[RandomInt];
                Waypoints[RandomInt].enabled = true;
            }
            temp_LVL_Mission = LVL_Mission;
            isTimer = true;

            scr_Mission_Controller.Info_Ifinity_Missions(true);
        }
    }
    public void ShowTimer(float mm, float ss, int lvl, int freePlace)
    {
        // The (int) cast drops the tenths that Update_Mission_Steal rounded into ss.
        text_Time.text = Localization.Text_Timer + " " + mm + " : " + (int)ss + " ";
        text_LVL.text = Localization.Text_lvl_mission + " " + lvl;
        text_Count.text = Localization.Text_Free_Place + " " + freePlace;
    }


    public GameObject[] Test;
    private Vector3[] old_position_pizza;

    /// <summary>
    /// Editor helper: fills Waypoints from all objects tagged Earth, each needing RadarTarget and
    /// Mission_AddTimer components.
    /// </summary>
    [ContextMenu("Find_all_components")]
    public void Import()
    {
        Test = GameObject.FindGameObjectsWithTag("Earth");
        Waypoints = new RadarTarget[Test.Length];
        for (int i = 0; i < Test.Length; i++)
        {
            Waypoints[i] = Test[i].GetComponent<RadarTarget>();
            // Passes the current scr_Mission_Controller value, which is assigned in Start.
            Test[i].GetComponent<Mission_AddTimer>().scr_Mission_Controller = scr_Mission_Controller;
        }
    }
}
