/*
 * Starts the desk room and plays it from standard input, one input a line: a key name (E, C, Space
 * or Escape) is pressed; anything else is typed into the open puzzle's field and submitted. After each
 * line it runs a second and a half of frames and prints what the scripts show.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        DeskRoom.Register();
        SceneManager.LoadScene("Room");
        Host.Step();
        Show();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            InputChecke puzzle = GameObject.Find("Checker")?.GetComponent<InputChecke>();
            if (Enum.GetNames<KeyCode>().Contains(line.Trim(), StringComparer.OrdinalIgnoreCase))
            {
                Input.Press(Enum.Parse<KeyCode>(line.Trim(), true));
            }
            else if (puzzle)
            {
                puzzle.playerInput.text = line;
                puzzle.OnSubmit();
            }
            else
            {
                Console.WriteLine("(no puzzle is open to type into)");
            }
            Host.Run(1.5f);
            Show();
        }
    }

    static void Show()
    {
        bool Shown(string name) => GameObject.Find(name)?.GetComponent<Behaviour>().enabled == true;
        string gears = string.Join(",", GameObject.FindGameObjectsWithTag("gear").Where(g => g.GetComponent<Image>().enabled).Select(g => g.name));
        string lives = GameObject.Find("Checker") ? Enumerable.Range(1, 5).Count(i => Shown("Life " + i)).ToString() : "-";
        Console.WriteLine($"scene: {SceneManager.GetActiveScene().name} | prompt: {(Shown("Prompt") ? "shown" : "hidden")}"
            + $" | hint: {(Shown("Hint") ? "shown" : "hidden")} | dialogue: \"{GameObject.Find("Dialogue Text")?.GetComponent<TMP_Text>().text}\""
            + $" | lives: {lives} | gears shown: {(gears == "" ? "none" : gears)}");
    }
}
