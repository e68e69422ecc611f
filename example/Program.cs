// The Unity player's part: lays out each loaded scene's objects, sends typed clicks to the scripts' handlers and runs frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Drives the scripts from standard input. Each line either runs frames ("wait" and a number of
// seconds) or calls a script method, and a status line is printed after it. Layout is set as the
// scene-load callback, so every scene load rebuilds the objects and reassigns menu, mediumCards
// and hardCards, which the status line reads. The loop ends when input runs out or a script quits
// the application.
GameObject menu = null;
Transform mediumCards = null, hardCards = null;
// This must come before the first load, because LoadScene calls this delegate without a null
// check.
SceneManager.sceneLoaded = Layout;
SceneManager.LoadScene("MainMenu");
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Each 0.1 s of the number is one frame, rounded, so "wait 1.4" runs 14 frames; a "wait" with
    // no number falls through to Click.
    if (words.Length == 2 && words[0] == "wait")
        for (int i = 0; i < Math.Round(float.Parse(words[1]) * 10); i++) Time.Frame(0.1f);
    else if (!Click(words))
        Console.WriteLine("no handler: " + line);
    // Lists the names of active objects starting with Cara, such as the three panels that Layout
    // creates hidden, once any of them is shown.
    var panels = GameObject.scene.Where(obj => obj.activeSelf && obj.name.StartsWith("Cara")).Select(obj => obj.name);
    Console.WriteLine($"scene {SceneManager.loadedScene} | timer {Timer.instance.timerText.text} game over {Timer.instance.GameOverPanel.activeSelf}"
        + $" | how to play [{string.Join(" ", panels)}] | menu {menu.transform.localScale} | medium {Cards(mediumCards)} | hard {Cards(hardCards)}"
        + $" | music #{BGMusic.instance.gameObject.GetHashCode()}");
}

// Needs at least one card; twelve cards named 0 to 11 print as "12 cards 0..11".
string Cards(Transform cardField) => $"{cardField.children.Count} cards {cardField.children[0].gameObject.name}..{cardField.children[^1].gameObject.name}";

// Every scene holds the same objects, as a scene file would lay them out.
void Layout()
{
    menu = new GameObject("Menu");
    menu.AddComponent<MainMenu>();
    menu.AddComponent<RandomLevel>();
    menu.AddComponent<loading>();

    var howTo = new GameObject("HowToPlay");
    var cara = howTo.AddComponent<CaraBermain>();
    cara.mudahSound = howTo.AddComponent<AudioSource>();
    cara.sedangSound = howTo.AddComponent<AudioSource>();
    cara.susahSound = howTo.AddComponent<AudioSource>();
    // All three sources get a 1.5 s clip, so playing one keeps isPlaying true for 1.5 s of frame
    // time.
    foreach (var clip in howTo.components.OfType<AudioSource>()) clip.clipLength = 1.5f;
    cara.CaraMudah = Hidden("CaraMudah");
    cara.CaraSedang = Hidden("CaraSedang");
    cara.CaraSusah = Hidden("CaraSusah");

    new GameObject("Music").AddComponent<BGMusic>();

    var timer = new GameObject("Timer").AddComponent<Timer>();
    // Timer was added to an active object and has already woken, so its Awake runs before this
    // field and GameOverPanel are set.
    timer.timerText = timer.gameObject.AddComponent<Text>();
    timer.GameOverPanel = Hidden("GameOver");

    // Medium is built before hard, so their card fields appear in the scene list in that order.
    mediumCards = Board<addButtonSedang>();
    hardCards = Board<AddButtonSusah>();
}

GameObject Hidden(string name)
{
    var obj = new GameObject(name);
    obj.SetActive(false);
    return obj;
}

// Sets the board's serialized fields before it wakes; returns its card field.
Transform Board<T>() where T : Component, new()
{
    // Created inactive so AddComponent does not wake the script; SetActive(true) below runs its
    // Awake only after both private fields are set.
    var board = Hidden(typeof(T).Name);
    var script = board.AddComponent<T>();
    var cardField = new GameObject("CardField").transform;
    typeof(T).GetField("cardField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, cardField);
    typeof(T).GetField("btn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, new GameObject("Card"));
    board.SetActive(true);
    return cardField;
}

// Calls a script's public handler with its one argument, as a button's click does.
bool Click(string[] words)
{
    // Takes the first component in scene order whose type name is the first word; one-word lines
    // match nothing.
    var script = GameObject.scene.SelectMany(obj => obj.components).FirstOrDefault(component => words.Length > 1 && component.GetType().Name == words[0]);
    var handler = script?.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
    // A missing type or method gives null here, which never equals the count, so the line reports
    // no handler; so does a wrong number of arguments.
    if (handler?.GetParameters().Length != words.Length - 2) return false;
    // Every word is converted to the first parameter's type; for "MainMenu scale 2", the 2 is
    // converted to scale's parameter type.
    handler.Invoke(script, words.Skip(2).Select(word => Convert.ChangeType(word, handler.GetParameters()[0].ParameterType)).ToArray());
    return true;
}
