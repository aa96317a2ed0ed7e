using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens one panel at a time and keeps the stack of states that led to it.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
    public enum GameState { MainMenu, ModeSelection, CalenderScene, ItemUnlocked, CareerMode, TimerMode, MakerMode, ScoreBoard }

    // One panel prefab per state, in the order of GameState.
    public GameObject[] panels;

    private Stack<GameState> states = new Stack<GameState>();
    private GameObject openPanel;

    void Start()
    {
        PushPanel(GameState.MainMenu);
    }

    public void PushPanel(GameState state)
    {
        states.Push(state);
        OpenPanel(state);
    }

    public void PopMenuToState(GameState state)
    {
        while (states.Count > 0 && states.Peek() != state)
        {
            states.Pop();
        }
        if (states.Count == 0)
        {
            states.Push(state);
        }
        OpenPanel(state);
    }

    // A fresh copy of the prefab each time, so the panel's Start runs again.
    private void OpenPanel(GameState state)
    {
        if (openPanel != null)
        {
            Destroy(openPanel);
        }
        openPanel = NGUITools.AddChild(gameObject, panels[(int)state]);
        openPanel.SetActive(true);
    }
}
