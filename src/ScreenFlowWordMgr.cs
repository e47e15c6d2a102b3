// Most callers name it ScreenFlowWordMgr, LoopTaskManager ScreenFlow.ScreenFlowWordMgr: one class.
global using ScreenFlow;
using System.Collections.Generic;
using UnityEngine;

namespace ScreenFlow
{
    /// <summary>
    /// Short notices that float on the screen for a few seconds, one label each under the UI
    /// anchor; the text may hold NGUI colour codes.
    /// </summary>
    public class ScreenFlowWordMgr
    {
        public enum WORD_TYPE
        {
            TYPE_NORMAL,
        }

        public enum TypeOfWord
        {
            InScreen,
        }

        // How long a word stays, in seconds.
        const float SHOW_TIME = 2.0f;

        static ScreenFlowWordMgr m_Instance;

        List<KeyValuePair<GameObject, float>> m_Words = new List<KeyValuePair<GameObject, float>>();

        public static ScreenFlowWordMgr Get()
        {
            if (m_Instance == null)
            {
                m_Instance = new ScreenFlowWordMgr();
            }
            return m_Instance;
        }

        public void Add(int dicId)
        {
            Add(GameUI.Get().GetDicText(dicId));
        }

        public void Add(string text)
        {
            GameObject anchor = GameUI.Get().GetAnchor();
            GameObject word = new GameObject("ScreenFlowWord");
            if (anchor != null)
            {
                word.transform.parent = anchor.transform;
            }
            UILabel label = word.AddComponent<UILabel>();
            label.font = GameUI.Get().m_MyFont;
            label.text = text;
            m_Words.Add(new KeyValuePair<GameObject, float>(word, Time.time + SHOW_TIME));
        }

        /// <summary>
        /// The number is the caller's kind of notice (0 or 1); both show the same way.
        /// </summary>
        public void Add(string text, int type)
        {
            Add(text);
        }

        public void Add(string text, WORD_TYPE type)
        {
            Add(text);
        }

        public void Add(string text, TypeOfWord type)
        {
            Add(text);
        }

        public void Add(string text, WordColor color)
        {
            Add(color == WordColor.RED ? "[ff0000]" + text + "[-]" : text);
        }

        /// <summary>
        /// "Not enough yuanbao".
        /// </summary>
        public void YuanBaoBuZu()
        {
            Add(GameUI.Get().GetDicText(YUANBAO_BUZU));
        }

        // The dictionary row of the yuanbao notice.
        const int YUANBAO_BUZU = 10067;

        /// <summary>
        /// Takes away the words whose time is up; GameUI calls it every frame.
        /// </summary>
        public void Update()
        {
            foreach (KeyValuePair<GameObject, float> word in m_Words.ToArray())
            {
                if (Time.time >= word.Value)
                {
                    Object.Destroy(word.Key);
                    m_Words.Remove(word);
                }
            }
        }
    }
}
