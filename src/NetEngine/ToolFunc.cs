/*
 * Static UI helpers: reparenting with reset local transforms, string and id conversions, a regex
 * name check, time formatting, sprite loading, player data JSON, child clearing and scroll list
 * item wiring. The scroll helpers share static state: setScrollRectItem records the parent
 * ScrollRect and sets canClick, and the drag handlers it registers forward events to whichever
 * ScrollRect was stored last, turning canClick off while dragging and back on at drag end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;

namespace NetEngine
{
    public class ToolFunc : MonoBehaviour
    {   

        /// <summary>
        /// 添加子节点,统一设置,局部坐标为z=0,局部旋转为无,局部缩放为1
        /// </summary>
        /// <param name="child">child</param>
        /// <param name="parent">parent</param>
        public static void AddChild(Transform child, Transform parent)
        {
            // Scale (1, 1, 1) keeps the child at its own size under the parent.
            AddChild(child, parent, new Vector3(1f, 1f, 1f));
        }
        /// <summary>
        /// 添加子节点,统一设置,局部坐标为z=0,局部旋转为无,局部缩放可设置
        /// </summary>
        /// <param name="child">child</param>
        /// <param name="parent">parent</param>
        /// <param name="scale">scale</param>
        public static void AddChild(Transform child, Transform parent, Vector3 scale)
        {
            // SetParent with the default worldPositionStays keeps the world placement, so local
            // position, rotation and scale are overwritten right after to snap the child onto the
            // parent's origin.
            child.SetParent(parent);
            child.localPosition = Vector3.zero;
            child.localRotation = Quaternion.identity;
            child.localScale = scale;
        }
        
        /// <summary>
        /// ui应用文件后缀名转换
        /// </summary>
        /// <returns>The suffix.</returns>
        /// <param name="s">S.</param>
        public static string RemoveSuffix(string s)
        {
            if (s != null)
            {
                // Cuts at the first dot, so "icon.bg.png" becomes "icon"; null or dot-free input
                // comes back unchanged.
                int indexOf = s.IndexOf(".");
                if (indexOf >= 0)
                {
                    return s.Remove(indexOf);
                }
            }  
            return s;
        }

        /// <summary>
        /// Ids 1 to 5 and 8 to 12 map to the same five names in order, so 3 and 10 both give
        /// "moscow"; any other id returns an empty string.
        /// </summary>
        public static string RuleId2SpriteName(int id)
        {
            string FileName = string.Empty;

            switch (id)
            {
                case 1:
                    FileName = "shanghai";
                    break;
                case 2:
                    FileName = "tokyo";
                    break;
                case 3:
                    FileName = "moscow";
                    break;
                case 4:
                    FileName = "newyork";
                    break;
                case 5:
                    FileName = "jakarta";
                    break;
                case 8:
                    FileName = "shanghai";
                    break;
                case 9:
                    FileName = "tokyo";
                    break;
                case 10:
                    FileName = "moscow";
                    break;
                case 11:
                    FileName = "newyork";
                    break;
                case 12:
                    FileName = "jakarta";
                    break;
            }

            return FileName;
        }


        /// <summary>
        /// Only ids 8 to 12 have a name, "cup1" to "cup5"; every other id gives an empty string.
        /// </summary>
        public static string RuleId2CupName(int id)
        {
            string FileName = string.Empty;

            switch (id)
            {

                case 8:
                    FileName = "cup1";
                    break;
                case 9:
                    FileName = "cup2";
                    break;
                case 10:
                    FileName = "cup3";
                    break;
                case 11:
                    FileName = "cup4";
                    break;
                case 12:
                    FileName = "cup5";
                    break;
            }

            return FileName;
        }

        public delegate void ScrollRectClick(int _index);


        /// <summary>
        /// 使用正则表达式判断字符串是否只包含英文、数字和下划线
        /// </summary>
        /// <param name="s">待检测字符串</param>
        /// <returns></returns>
        public static bool ExpressionFilter(string s)
        {
            // The + needs at least one character, so an empty string fails, as does any space or
            // non-ASCII letter; null throws ArgumentNullException.
            Regex reg = new Regex("^[a-zA-Z0-9_]+$");
            Match match = reg.Match(s);
            return match.Success;
        }

        /// <summary>
        /// 转换秒数int到字符计时
        /// </summary>
        /// <returns>The int2 time.</returns>
        /// <param name="seconds">Seconds.</param>
        public static string ConvertInt2Time(int seconds)
        {
            // seconds / 60 is already integer division; 125 gives 2 minutes and 5 seconds, shown
            // as "2:05".
            int minutes = Mathf.FloorToInt(seconds / 60);
            int secones = seconds - minutes * 60;

            // Seconds are padded to two digits but minutes are not, so 3600 gives "60:00".
            string showSecond = (secones < 10) ? "0" + secones.ToString() : secones.ToString();

            return minutes.ToString() + ":" + showSecond;
        }


        //删除节点下的所有child
        void DestroyAllChild(Transform _tf)
        {
            for (int i = 0; i < _tf.transform.childCount; i++)
            {
                var go = _tf.transform.GetChild(i).gameObject;
                UnityEngine.Object.Destroy(go);
            }
        }


        #region scrollview item
        /// <summary>
        /// Shared by every registered item: the drag callbacks reset staticSR to their own
        /// ScrollRect before forwarding, and canClick is false from drag start until drag end.
        /// </summary>
        public static UnityEngine.UI.ScrollRect staticSR;
        public static bool canClick;

        /// <summary>
        /// Appends click, begin-drag, drag and end-drag entries to the item's EventTrigger, adding
        /// one with an empty list if absent; each call appends again, so repeat calls on the same
        /// item add duplicate handlers.
        /// </summary>
        public static void setScrollRectItem(GameObject go, ScrollRect _parentSR, int _index, ScrollRectClick _fSRClick)
        {
            staticSR = _parentSR;
            canClick = true;
            //事件添加01
            EventTrigger eventTrigger = go.transform.GetComponent<EventTrigger>();
            if (eventTrigger == null)
            {
                eventTrigger = go.transform.gameObject.AddComponent<EventTrigger>();
                eventTrigger.triggers = new List<EventTrigger.Entry>();
            }

            //PointerClick
            EventTrigger.Entry entryPointUp =
               new EventTrigger.Entry();
            entryPointUp.eventID = EventTriggerType.PointerClick;

            // The click callback calls _fSRClick with the index captured here, whatever canClick
            // holds at that moment.
            entryPointUp.callback = new EventTrigger.TriggerEvent();
            UnityEngine.Events.UnityAction<BaseEventData> callback =
               new UnityEngine.Events.UnityAction<BaseEventData>((BaseEventData eventData) => { _fSRClick(_index); });
            entryPointUp.callback.AddListener(callback);
            eventTrigger.triggers.Add(entryPointUp);

            //事件添加02
            //BeginDrag
            EventTrigger.Entry entryBeginDrag = new EventTrigger.Entry();
            entryBeginDrag.eventID = EventTriggerType.BeginDrag;

            // An EventTrigger on the item takes drag events for itself, so they are passed on to
            // the parent ScrollRect to keep the list scrolling when a drag starts on an item.
            UnityEngine.Events.UnityAction<BaseEventData> delegateEntryBeginDrag = new UnityEngine.Events.UnityAction<BaseEventData>((BaseEventData ped) => { staticSR = _parentSR; _BeginDrag(ped); });

            entryBeginDrag.callback.AddListener(delegateEntryBeginDrag);
            eventTrigger.triggers.Add(entryBeginDrag);

            //Drag
            EventTrigger.Entry entryDrag = new EventTrigger.Entry();
            entryDrag.eventID = EventTriggerType.Drag;

            UnityEngine.Events.UnityAction<BaseEventData> delegateEntryDrag = new UnityEngine.Events.UnityAction<BaseEventData>((BaseEventData ped) => { staticSR = _parentSR; _Drag(ped); });

            entryDrag.callback.AddListener(delegateEntryDrag);
            eventTrigger.triggers.Add(entryDrag);

            //EndDrag
            EventTrigger.Entry entryEndDrag = new EventTrigger.Entry();
            entryEndDrag.eventID = EventTriggerType.EndDrag;

            UnityEngine.Events.UnityAction<BaseEventData> delegateEntryEndDrag = new UnityEngine.Events.UnityAction<BaseEventData>((BaseEventData ped) => { staticSR = _parentSR; _EndDrag(ped); });

            entryEndDrag.callback.AddListener(delegateEntryEndDrag);
            eventTrigger.triggers.Add(entryEndDrag);

        }


        static void _BeginDrag(BaseEventData ped)
        {
            canClick = false;
            // The cast holds for pointer input, where the event system passes PointerEventData to
            // these triggers.
            staticSR.OnBeginDrag((PointerEventData)ped);
        }

        static void _Drag(BaseEventData ped)
        {
            canClick = false;
            staticSR.OnDrag((PointerEventData)ped);
        }

        static void _EndDrag(BaseEventData ped)
        {
            canClick = true;
            staticSR.OnEndDrag((PointerEventData)ped);
        }

        #endregion
        //----------------------------------------------------------------------------------


        public static Sprite loadSprite(string spriteName)
        {
            // Logs every name except the two circle sprites, then loads a prefab from
            // Resources/Sprite and returns its SpriteRenderer sprite; a missing prefab or renderer
            // throws.
            if (!spriteName.Equals("g_circle") && !spriteName.Equals("g_circle_red"))
            {
                Debug.Log("=== loadSprite : " + spriteName + " ===");
            }
            return Resources.Load<GameObject>("Sprite/" + spriteName).GetComponent<SpriteRenderer>().sprite;
        }


        //----------------------------------------------------------------------------------
        //玩家 数据序列化

        public static PlayerData stringToPlayerData(string _s)
        {
            // Parses PlayerData with JsonParser, the counterpart of playerDataToString.
            return JsonParser.ToObject<PlayerData>(_s);
        }

        public static string playerDataToString(PlayerData _info)
        {
            return JsonParser.ToString(_info);
        }

        //----------------------------------------------------------------------------------

        public static void ClearTransform(Transform _tf)
        {
            // Object.Destroy is deferred to the end of the frame, so childCount stays fixed during
            // the loop and every child is reached; the children still exist until then.
            for (int i = 0; i < _tf.childCount; i++)
            {
                var go = _tf.GetChild(i).gameObject;
                UnityEngine.Object.Destroy(go);
            }
        }


        
    }

  




}
