// Example caller: does what a COM caller of NFE_dll does. It creates a class of the library by its
// name and late-binds one method by name, converting the remaining arguments, in order, to that
// method's parameter types (out parameters skipped; "@path" stands for that file's text).
// Usage: Exemplo.exe Classe.Metodo [argumentos...]
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Exemplo
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0 || !args[0].Contains("."))
            {
                Console.WriteLine("Uso: Exemplo.exe Classe.Metodo [argumentos...]");
                return 1;
            }
            string[] nome = args[0].Split('.');
            Type tipo = Assembly.Load("NFE_dll").GetType("NFE_dll." + nome[0], true);
            object objeto = Activator.CreateInstance(tipo);
            MethodInfo metodo = tipo.GetMethod(nome[1]);
            ParameterInfo[] parametros = metodo.GetParameters();
            object[] valores = new object[parametros.Length];
            int proximo = 1;
            for (int i = 0; i < parametros.Length; i++)
            {
                if (parametros[i].IsOut)
                {
                    continue;
                }
                string texto = proximo < args.Length ? args[proximo++] : "";
                if (texto.StartsWith("@"))
                {
                    texto = File.ReadAllText(texto.Substring(1));
                }
                valores[i] = Convert.ChangeType(texto, parametros[i].ParameterType, CultureInfo.InvariantCulture);
            }
            object retorno = metodo.Invoke(objeto, valores);
            Console.WriteLine("retorno: " + retorno);
            for (int i = 0; i < parametros.Length; i++)
            {
                if (parametros[i].IsOut)
                {
                    Console.WriteLine(parametros[i].Name + ": " + valores[i]);
                }
            }
            return 0;
        }
    }
}
