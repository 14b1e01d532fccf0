using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// Makes gun models: the view Weapons/name where one exists, else a blank object named after
    /// the gun.
    /// </summary>
    public class WeaponFactory
    {
        protected static WeaponFactory instance;

        public static WeaponFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new WeaponFactory();
            }
            return instance;
        }

        public GameObject CreateWeaponModel(string name, Vector3 position, Quaternion rotation)
        {
            GameObject view = Resources.Load<GameObject>("Weapons/" + name);
            GameObject model = view != null ? Object.Instantiate(view) : new GameObject(name);
            model.name = name;
            model.transform.position = position;
            model.transform.rotation = rotation;
            return model;
        }
    }
}
