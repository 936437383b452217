/*
 * Keeps the latest instance in a static field and maps keys 1, 2 and 3 to three inspector lists of
 * WarningBreath. StartBreath plays the breathing effect on each entry of the chosen list.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class RedFortWarningManager : MonoBehaviour
    {
        public static RedFortWarningManager Instance;

        public List<WarningBreath> Circle1 = new List<WarningBreath>();
        public List<WarningBreath> Circle2 = new List<WarningBreath>();
        public List<WarningBreath> Circle3 = new List<WarningBreath>();
        private Dictionary<int, List<WarningBreath>> _breathMap = new Dictionary<int, List<WarningBreath>>();

        private void Awake()
        {
            Instance = this;
        }
        void Start()
        {
            _breathMap.Add(1, Circle1);
            _breathMap.Add(2, Circle2);
            _breathMap.Add(3, Circle3);
        }
        public void StartBreath(int index)
        {
            // A key other than 1 to 3, or a call before Start fills the map, makes this indexer
            // throw KeyNotFoundException.
            List<WarningBreath> breathList = _breathMap[index];
            for (int i = 0; i < breathList.Count; i++)
            {
                breathList[i].BreathWarning();
            }
        }
    }
}
