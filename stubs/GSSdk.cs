// Stand-in for the GSSdk ad service: it shows no ad, and writes a line naming the sequence asked for.
using System;

public class GSSdk {
	public static readonly GSSdk Instance = new();

	public void ShowSequence(int sequence) => Console.WriteLine("GSSdk: ad sequence " + sequence + " asked for, none shown");
}
