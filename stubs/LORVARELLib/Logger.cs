// Stand-in for the maker's utility library (com.beltelor.LORVARELLib): its log, written to the console.
using System;

namespace com.beltelor.LORVARELLib.Logger {
  public static class Log {
    public static bool isDebug => true;
    public static void rdebug(string message) => Console.WriteLine($"[DEBUG] {message}");
    public static void info(string message) => Console.WriteLine($"[INFO] {message}");
    public static void warn(string message) => Console.WriteLine($"[WARN] {message}");
    public static void error(string message) => Console.WriteLine($"[ERROR] {message}");
    public static void error(string message, Exception e) => error($"{message}: {e}");
  }
}
