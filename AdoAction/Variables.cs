/*
 * Holds process-wide settings as static fields behind plain get/set properties with no checks, so
 * a value set anywhere is seen by all code in the process. The private constructor stops instances
 * from being made, so the class is used only through its statics. Defaults apply until a caller
 * sets a value; the database type starts as SqlClient.
 */
namespace AdoAction
{
public class Variables
{
    // Garante que a classe não possa ser instanciada
    private Variables()
    {
    }

    private static string strConnectionString = "";
    private static int intShellCommandTimeOut = 1000000;
    private static int intErrTrapStackCount = 0;
    private static AdoActions.DataBaseTypeEnum dbtDataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
    private static string strWebErrorTrapFileName = "";

    // As propriedades públicas e estáticas, encapsulando os campos privados e estáticos.
    public static string ConnectionString
    {
        get => strConnectionString;
        set => strConnectionString = value;
    }

    public static int ShellCommandTimeOut
    {
        get => intShellCommandTimeOut;
        set => intShellCommandTimeOut = value;
    }

    public static int ErrTrapStackCount
    {
        get => intErrTrapStackCount;
        set => intErrTrapStackCount = value;
    }

    public static AdoActions.DataBaseTypeEnum DataBaseType
    {
        get => dbtDataBaseType;
        set => dbtDataBaseType = value;
    }

    public static string WebErrorTrapFileName
    {
        get => strWebErrorTrapFileName;
        set => strWebErrorTrapFileName = value;
    }
}
}
