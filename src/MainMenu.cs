/*
 * Unity component that holds two public button references; its constructor and its three methods
 * have empty bodies.
 */
using UnityEngine;
using System;

[Serializable]
public class MainMenu : MonoBehaviour
{
    public UIButton btShare;
    public UIButton btSound;
    
    public MainMenu () {
    }
    
    public virtual void  Start () {
    }
    
    public virtual void  Update () {
    }
    
    public virtual void  Main () {
    }
}
