/*
 * ClassСс inherits EggEpidem and adds no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ClassСс : EggEpidem {

    
}
