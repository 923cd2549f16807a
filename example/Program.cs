// A caller's part: a std::string from the first argument, a copy of it, and the copy assigned its own second half.
using System;
using System.Text;

unsafe
{
	byte[] bytes = Encoding.ASCII.GetBytes((args.Length > 0 ? args[0] : "Hello from the module") + "\0");
	std.ansi_string* text = (std.ansi_string*)Module1.@new(24u), copy = (std.ansi_string*)Module1.@new(24u);
	fixed (byte* ptr = bytes)
	{
		Module1.ConstructAnsiString(text, (sbyte*)ptr);
	}
	Module1.CopyAnsiString(copy, text);
	Print("text", text);
	Print("copy", copy);
	Module1.AssignAnsiString(copy, (sbyte*)Module1.StringText(copy, 1u) + Module1.AnsiStringSize(copy) / 2);
	Print("second half", copy);
	Module1.DestroyAnsiString(copy);
	Module1.DestroyAnsiString(text);

	static void Print(string name, std.ansi_string* text)
	{
		Console.WriteLine($"{name}: \"{new string((sbyte*)Module1.StringText(text, 1u))}\" ({Module1.AnsiStringSize(text)} chars)");
	}
}
