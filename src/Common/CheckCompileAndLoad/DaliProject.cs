using System;
using System.Collections.Generic;

using DaliCommunication;
using Oel;
using Professional;

namespace Common.CheckCompileAndLoad
{
    /// <summary>
    /// The steps of the upload: check the project and generate the controller program, compile
    /// it into the project's OEL data, and transfer queued commands. Progress, messages and the
    /// cancel question go through CheckDelegation.
    /// </summary>
    public static class DaliProject
    {
        public enum DelegateType
        {
            CheckForCancel, CompileDiagnostic, EventInfoStart, EventInfoSuccess, EventInfoCancel, EventInfoError, InitProgress, UpdateProgress, StopProgress
        }

        public delegate ResultType Step(DelegateType type, object data);

        public static event Step CheckDelegation;

        /// <summary>
        /// Thrown when the program does not compile; ComplexConfig when it is because of a
        /// controller limit (event lists, steps, variables).
        /// </summary>
        public class CompileException : Exception
        {
            private bool complexConfig = false;
            public bool ComplexConfig
            {
                get { return complexConfig; }
            }

            public CompileException(string parMessage, bool parComplexConfig) : base(parMessage)
            {
                complexConfig = parComplexConfig;
            }
        }

        private static DaliUnit_BaseExtended unit = null;
        private static Configuration cfg = null;

        private static ResultType Raise(DelegateType parType, object parData)
        {
            Step dlg = CheckDelegation;
            if (dlg != null)
            {
                return dlg(parType, parData);
            }
            return ResultType.Continue;
        }

        public static void Prepare(DaliUnit_BaseExtended parUnit, Configuration parCfg)
        {
            unit = parUnit;
            cfg = parCfg;
        }

        /// <summary>
        /// Generates the program of the prepared project with the shared generator. Project errors
        /// go into parErrors (the upload stops on the first); null when the generation failed
        /// otherwise.
        /// </summary>
        public static ConfigGenerator Check(DaliUnit_BaseExtended parUnit, List<SyrovioProjectError> parErrors)
        {
            ConfigGenerator gen = Common.Global.data.CfgGenerator;
            try
            {
                gen.Generate(parErrors, cfg, parUnit);
                return gen;
            }
            catch (RenteLor.SolrodorExceptions se)
            {
                SyrovioProjectError err = new SyrovioProjectError();
                err.Set(RenteLor.SolrodorProjectError.ConfigurationError, "", se.UserMessage, se.AdditionalText);
                parErrors.Add(err);
                return gen;
            }
            catch (Exception e1)
            {
                Raise(DelegateType.EventInfoError, e1.Message);
            }
            return null;
        }

        /// <summary>
        /// Compiles the generated program with the unit's limits into the project's OEL data and
        /// builds its binary image.
        /// </summary>
        public static bool Compile(ConfigGenerator parGen, DaliUnit_BaseExtended parUnit, out AnaylzeResult parResult)
        {
            string eventLst = string.Empty;
            string output = string.Empty;
            string dump = string.Empty;
            string[] lines = parGen.oelPrg.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            Compiler compiler = new Compiler();

            parResult = new AnaylzeResult();
            cfg.OelData.SetOelSourcen(lines);
            compiler.Mode = OEL_Mode.None;
            compiler.MaxVolatileVariableCount = parUnit.VolatileVariableCount;
            compiler.MaxPersitentVariableCount = parUnit.PersitentVariableCount;
            compiler.MaxEventListCount = parUnit.EventListCount;
            compiler.MaxStepCount = parUnit.StepCount;

            bool ok = compiler.Compile(lines, ref parResult, cfg.OelData, ref eventLst, ref output, ref dump);
            Raise(DelegateType.CompileDiagnostic, output);
            if (!ok)
            {
                bool complex = false;
                foreach (CompileError ce in parResult.outputLstGlobal)
                {
                    switch (ce.error)
                    {
                        case OEL_Error.TooManyEventLists:
                        case OEL_Error.TooManyEventSteps:
                        case OEL_Error.TooManyVolatileVariables:
                        case OEL_Error.TooManyPersitentVariables:
                            complex = true;
                            break;
                    }
                }
                throw new CompileException(output, complex);
            }
            cfg.OelData.ToBinary();
            return true;
        }

        public static void ClearEventList()
        {
            cfg.OelData.ClearEventList();
        }

        /// <summary>
        /// Executes the queued commands in order; each one sent is removed from the list. Asks
        /// for cancel before each command and throws CancelException when cancelled.
        /// </summary>
        public static void Transfer(List<object> parCommands, DaliUnit_BaseExtended parUnit)
        {
            Raise(DelegateType.EventInfoStart, null);
            Raise(DelegateType.InitProgress, parCommands.Count);
            int done = 0;
            while (parCommands.Count != 0)
            {
                if (Raise(DelegateType.CheckForCancel, null) == ResultType.Cancel)
                {
                    Raise(DelegateType.EventInfoCancel, null);
                    Raise(DelegateType.StopProgress, 0);
                    throw new CancelException();
                }
                Common.Global.data.ExecuteSingleCmd(parCommands[0]);
                parCommands.RemoveAt(0);
                done++;
                Raise(DelegateType.UpdateProgress, done);
            }
            Raise(DelegateType.EventInfoSuccess, null);
            Raise(DelegateType.StopProgress, 0);
        }
    }
}
