using System;
using System.Linq;
using Aldario.Common.CollectionExtensions;

// Reads whole numbers from the command line and prints what a few of the library's calls return.
int[] numbers = args.Select(int.Parse).ToArray();

Console.WriteLine($"MinOrNull: {numbers.MinOrNull()?.ToString() ?? "null"}");
Console.WriteLine($"MaxOrNull: {numbers.MaxOrNull()?.ToString() ?? "null"}");
Console.WriteLine($"Distinct: {string.Join(" ", numbers.Distinct((a, b) => a.CompareTo(b)))}");
Console.WriteLine($"HasMoreThanOneItem: {numbers.HasMoreThanOneItem()}");
