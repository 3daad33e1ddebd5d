/*
 * Receives the business logic once the GUI is up, through ExecutePostGuiCmd, and keeps it in
 * businessLogic; the command type starts as CMDREC_UNDEFINED and the action file path starts
 * empty.
 */
using ActionUtils;
using AutoRip;
using ManagedInterfaces;
using System.Runtime.CompilerServices;
using System.Windows;
using Utils;
internal class RipperCommandLineExecutor : ICommandLineExecutor
{
	protected string actionFilePath;
	protected ECommandType cmdAction;
	protected IRadioBussinessLogic businessLogic;
	public RipperCommandLineExecutor()
	{
		this.businessLogic = null;
		this.cmdAction = ECommandType.CMDREC_UNDEFINED;
		this.actionFilePath = string.Empty;
	}
	public void ExecutePostGuiCmd(IRadioBussinessLogic bsLogic)
	{
		this.businessLogic = bsLogic;
		// no command was given (CMDREC_UNDEFINED): nothing to run
	}
}
