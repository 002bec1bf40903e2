/*
 * Holds a chef model. CreateEffect spawns an appear effect at its position, and Release destroys
 * the model.
 */
using UnityEngine;
public class Cooking_Chef
{
    public GameObject           m_GO;


    public Cooking_Chef()
    {
        this.m_GO = null;
    }

    public void CreateEffect()
    {
        ObjLoader.Create("3D_data/Prefab/_Effect/", "eff_appear", this.m_GO.transform.position);
    }

    public void Release()
    {
        ObjLoader.Destroy(this.m_GO);
    }

}
