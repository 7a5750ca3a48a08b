/*
 * Startup condition that checks code signatures. Apply looks at the running assembly first and,
 * only when that is signed, collects every .dll under its folder and subfolders whose signer
 * cannot be verified. Recover then prompts the user when any were found and blocks startup if the
 * answer is No.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using CamtasiaEditor.StartupConditions;
using NeverTranslateNS;
using SystemInterface.IO;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Signing;
using WPFElementsRes.Properties;

namespace CamtasiaEditor.StartupConditions;

public class AllBinariesAreSignedCondition : ConditionBase
{
    private readonly IMessageBox _messageBox;
    private readonly IVerifyBinary _verifyBinary;

    /// <summary>
    /// Filled by Apply and read by Recover, so Apply must run first. An unsigned executable leaves
    /// the list empty, which makes Recover return true.
    /// </summary>
    private List<string> _unsignedBinaries = [];

    public AllBinariesAreSignedCondition(IVerifyBinary verifyBinary, IMessageBox messageBox)
    {
        _verifyBinary = verifyBinary ?? throw new ArgumentNullException(nameof(verifyBinary));
        _messageBox   = messageBox   ?? throw new ArgumentNullException(nameof(messageBox));
    }

    public override void Apply()
    {
        string? executingAssemblyPath = Assembly.GetExecutingAssembly()
                                                .Location;

        if (_verifyBinary.GetVerifiedSigner(executingAssemblyPath) is null)
        {
            // If this executable is unsigned, do not bother checking any other binary.
            _unsignedBinaries = [];
            return;
        }

        string appDirectory = Path.GetDirectoryName(executingAssemblyPath)!;
        foreach (string assemblyPath in Directory.EnumerateFiles(appDirectory, NeverTranslateClass.NeverTranslate("*.dll"), SearchOption.AllDirectories))
        {
            if (_verifyBinary.GetVerifiedSigner(assemblyPath) is null)
            {
                _unsignedBinaries.Add(assemblyPath);
            }
        }
    }

    public override bool Recover()
    {
        bool result = true;
        // With no unsigned binaries, no prompt is shown and the result stays true.
        if (_unsignedBinaries.Any())
        {
            // The prompt lists at most the first three unsigned paths, one per line.
            string msg = string.Format(Resources.IDS_Condition_MismatchingSignaturePrompt,
                                       "Camtasia Editor",
                                       string.Join(Environment.NewLine, _unsignedBinaries.Take(3)));
            // Block startup if the prompt is declined
            result = _messageBox.Show(msg, "Camtasia Editor", MessageBoxButton.YesNo, MessageBoxImage.Error)
                         != MessageBoxResult.No;
        }

        return result;
    }
}
