/*
 * Unity component whose virtual Start and Update hooks are empty, so subclasses can override them.
 */
using System;
using UnityEngine;

[Serializable]
public class Pan_Camera : MonoBehaviour
{
    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }
}
