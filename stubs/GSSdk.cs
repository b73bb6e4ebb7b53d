// Stand-in for the GSSdk ad service: it shows no ad, and writes one line naming the sequence asked
// for, so a run shows which ad the game asked for and when.
using System;

public class GSSdk {
	public static readonly GSSdk Instance = new GSSdk();

	public void ShowSequence(int sequence) => Console.WriteLine("GSSdk: ad sequence " + sequence + " asked for, none shown");
}
