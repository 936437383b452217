/*
 * Keeps a static list of live AnimalGroup instances and applies hide or active state to every
 * group in it. groupActive also stores the last active state, and groups that register later read
 * it in their Start.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public static class AnimalManager
    {
        /// <summary>
        /// Starts false, so any group that starts before SetAnimalGroupState(true) deactivates
        /// itself.
        /// </summary>
        public static bool groupActive = false;
        static List<AnimalGroup> _animalGroups = new List<AnimalGroup>();

        public static void AddAnimalGroup(AnimalGroup animalGroup)
        {
            _animalGroups.Add(animalGroup);
        }

        public static void RemoveAnimalGroup(AnimalGroup animalGroup)
        {
            _animalGroups.Remove(animalGroup);
        }

        /// <summary>
        /// Only sets each group's flag: animals that are visible stay visible until their group's
        /// cycle hides them, and no new cycle then starts.
        /// </summary>
        public static void SetAnimGroupHide(bool isHide)
        {
            for (int i = 0; i < _animalGroups.Count; i++)
            {
                _animalGroups[i].IsHide = isHide;
            }
        }

        public static void SetAnimalGroupState(bool active)
        {
            groupActive = active;
            for (int i = 0; i < _animalGroups.Count; i++)
            {
                _animalGroups[i].gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// Unlike SetAnimGroupHide(true), this also deactivates every animal at once.
        /// </summary>
        public static void HideAnimGroup()
        {
            for (int i = 0; i < _animalGroups.Count; i++)
            {
                _animalGroups[i].IsHide = true;
                for (int j = 0; j < _animalGroups[i].animalGroup.Count; j++)
                {
                    _animalGroups[i].animalGroup[j].gameObject.SetActive(false);
                }
            }
        }


    }
}
