/*
 * A registered console command with a description, a string-to-string handler, and help text that
 * is null unless given.
 */
using System;

public class GConsoleCommand
{
    public string helpText;
    public Func<string, string> method;
    public string description;

    public GConsoleCommand(string description, Func<string, string> method, string helpText=null)
    {
        this.helpText = helpText;
        this.method = method;
        this.description = description;
    }
}
