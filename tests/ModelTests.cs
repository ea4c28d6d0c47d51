/*
 * Builds a small lighting project in memory and checks what is derived from it: the generated
 * program text and whether Compiler accepts it, errors from DaliProject.Check, report rows, the
 * reference ballast choice, and the description file round trip. Project is the shared fixture;
 * most tests take a new copy, change one action or condition, then generate or report. Compile
 * returns null on success, otherwise the compiler output followed by the program, so failed
 * assertions show both. The description test swaps Common.Global.data.Descr and puts it back in
 * finally.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.CheckCompileAndLoad;
using Oel;
using Professional;
using Xunit;

namespace DaliProfessional.Tests
{
	public class ModelTests
	{
		/// <summary>
		/// Adds the unit only to the configuration's unit list; placing it in a group or room is a
		/// separate call.
		/// </summary>
		private static Unit NewUnit(Configuration cfg, DataType type, string name, int port, int address)
		{
			Unit u = new Unit();
			u.type = type;
			u.Name = name;
			u.Port = port;
			u.Address = address;
			cfg.UnitList.Units.Add(u);
			return u;
		}

		/// <summary>
		/// A room with three ballasts in one group (two ports) and a function switched by a push
		/// button and a PIR; a timer and a coupler that no function uses.
		/// </summary>
		private static Configuration Project(out ActionMapping fn)
		{
			Configuration cfg = new Configuration();
			Room room = cfg.RoomAdd("Office", null, "");
			Group grp = new Group();
			grp.Name = "Lights";
			grp.room = room;
			cfg.GroupAdd2Room(grp, true);
			cfg.UnitAdd2Group(grp, NewUnit(cfg, DataType.Ballast, "Lamp A0", 0, 0));
			cfg.UnitAdd2Group(grp, NewUnit(cfg, DataType.Ballast, "Lamp A1", 0, 1));
			cfg.UnitAdd2Group(grp, NewUnit(cfg, DataType.Ballast, "Lamp B5", 1, 5));
			// fn starts null and is passed by ref to both UnitAdd2Room calls; the tests below then
			// use the resulting fn for both the button's and the PIR's events.
			fn = null;
			cfg.UnitAdd2Room(ref fn, NewUnit(cfg, DataType.PushButton, "Button", 0, 10), room, 0f, 0f, 0.05f, 0.05f);
			cfg.UnitAdd2Room(ref fn, NewUnit(cfg, DataType.PirSensor, "Pir", 0, 11), room, 0f, 0f, 0.05f, 0.05f);
			fn.AddGroup(grp, true);
			// The timer has no port or address, so it takes the invalid markers; its start time is
			// what the report shows as 07:15.
			NewUnit(cfg, DataType.Timer, "Morning", Common.Const.Port_Invalid, Common.Const.Address_Invalid).start = new DateTime(2012, 1, 1, 7, 15, 0);
			NewUnit(cfg, DataType.Switch, "Spare switch", 2, 20);

			SceneInRoom scene = new SceneInRoom();
			scene.Name = "Bright";
			cfg.SirList.Add(scene);
			// The scene gets a level entry for every ballast of the group.
			foreach (Unit u in grp.Ballasts)
			{
				scene.levels.Add(u, new SceneData());
			}
			return cfg;
		}

		private static action ActionOf(ActionMapping fn, CouplerEvent ev)
		{
			// Looks up the action a function runs for one event through the function's event
			// index.
			return fn.Actions[fn.ActionEventIndexGet(ev)].usedAction;
		}

		private static string Compile(ConfigGenerator gen, Configuration cfg)
		{
			AnaylzeResult ar = new AnaylzeResult();
			string lists = "", output = "", dump = "";
			// The program text is split on Environment.NewLine into lines for the compiler; the
			// lists, dump and analysis results are discarded.
			bool ok = new Compiler().Compile(gen.oelPrg.Split(new string[] { Environment.NewLine }, StringSplitOptions.None), ref ar, cfg.OelData, ref lists, ref output, ref dump);
			return ok ? null : output + Environment.NewLine + gen.oelPrg;
		}

		[Fact]
		public void GeneratedProgramCompilesForEveryOfferedAction()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			SceneInRoom scene = cfg.SirList[0];
			// Step 0 is an On step with each of these variants, and step 1 takes every action the
			// description allows for the event, so the loops cover every pairing per event.
			action.ActionId[] onTypes = { action.ActionId.GotoLastLevel, action.ActionId.GotoScene, action.ActionId.SceneStepping, action.ActionId.GotoLightLevel,
				action.ActionId.GotoStoredLightLevel, action.ActionId.Regulation, action.ActionId.GotoMaxLevel };

			foreach (CouplerEvent ev in new CouplerEvent[] { CouplerEvent.ShortPress, CouplerEvent.LongPress, CouplerEvent.Movement })
			{
				action act = ActionOf(fn, ev);
				// Pads each action to at least two steps so both indexes written below exist.
				while (act.items.Count < 2)
				{
					act.items.Add(new ActionItem());
				}
				foreach (action.ActionId type in onTypes)
				{
					foreach (action.ActionId kind in description.GetPossibleActions(ev, 1, fn))
					{
						// All fields are written on every pass, so values left by the previous
						// combination are overwritten before generating.
						act.items[0].ItemAction = action.ActionId.On;
						act.items[0].ItemActionType = type;
						act.items[0].SceneGoto = scene;
						act.items[0].SceneList[0] = scene;
						act.items[0].LightLevel = 50;
						act.items[1].ItemAction = kind;
						act.items[1].DelayBeforeAction = 60000;
						act.items[1].RelayNr = 1;
						act.items[1].SceneGoto = scene;
						act.items[1].SceneList[0] = scene;
						act.items[1].ActionNr = 0;
						act.items[1].ActionLoop = 3;

						// A fresh generator per combination. The event list for this function and
						// event must appear, and a compile failure message names the event, On
						// variant and second action.
						ConfigGenerator gen = new ConfigGenerator();
						gen.Generate(new List<SyrovioProjectError>(), cfg, null);
						Assert.True(gen.oelPrg.Contains("eventlist " + ConfigGenerator.GetEventListName(fn.id + "_" + ev)), gen.oelPrg);
						string failed = Compile(gen, cfg);
						Assert.True(failed == null, ev + " " + type + " " + kind + ": " + failed);
					}
				}
			}
		}

		[Fact]
		public void ButtonAndPirLightsGoThroughTheFunctionGroup()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			ActionOf(fn, CouplerEvent.Movement).items[1].DelayBeforeAction = 60000;
			List<SyrovioProjectError> errors = new List<SyrovioProjectError>();

			// Prepare then Check is the project check path; Check returns the generator whose
			// program is compiled below.
			DaliProject.Prepare(null, cfg);
			ConfigGenerator gen = DaliProject.Check(null, errors);

			Assert.Empty(errors);
			Assert.Null(Compile(gen, cfg));
			// port A has two ballasts: DALI group 0 (command address 0x81); port B one ballast: short address 5 (0x0B)
			Assert.Contains("send2byte( port_a, 129, 0, 2 )", gen.oelPrg);
			Assert.Contains("send2byte( port_b, 11, 0, 2 )", gen.oelPrg);
			// GetGear takes port and address. The port-A ballast at address 1 belongs to group 0;
			// the port-B ballast at address 5 does not, matching its short-address command above.
			Assert.True(cfg.OelData.controlGearConfigContainer.GetGear(0, 1).groups[0].Wert);
			Assert.False(cfg.OelData.controlGearConfigContainer.GetGear(1, 5).groups[0].Wert);
			// Two input channels, the button and the PIR; the spare switch is not counted while no
			// function uses it.
			Assert.Equal(2, cfg.OelData.inputDeviceChannelConfigContainer.Count);
			// only the PIR's list starts the movement list, only the button's list the press list
			string movement = "restart( " + ConfigGenerator.GetEventListName(fn.id + "_Movement") + " )";
			string press = "restart( " + ConfigGenerator.GetEventListName(fn.id + "_ShortPress") + " )";
			// Equal first and last positions mean each restart line does not occur twice.
			Assert.Equal(gen.oelPrg.IndexOf(movement), gen.oelPrg.LastIndexOf(movement));
			Assert.Equal(gen.oelPrg.IndexOf(press), gen.oelPrg.LastIndexOf(press));
		}

		[Fact]
		public void FunctionWithoutActionIsReportedAndNotGenerated()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			// Sets every step of every event to None, leaving the function with nothing to do.
			foreach (UnitInRoomAction ra in fn.Actions)
			{
				foreach (ActionItem ai in ra.usedAction.items)
				{
					ai.ItemAction = action.ActionId.None;
				}
			}
			List<SyrovioProjectError> errors = new List<SyrovioProjectError>();

			DaliProject.Prepare(null, cfg);
			ConfigGenerator gen = DaliProject.Check(null, errors);

			Assert.NotNull(gen);
			// Check still returns a generator, with exactly one ActionNotSelected error and no
			// event list in the program.
			Assert.Single(errors);
			Assert.Equal(RenteLor.SolrodorProjectError.ActionNotSelected, errors[0].Error);
			Assert.DoesNotContain("eventlist", gen.oelPrg);
		}

		[Fact]
		public void FunctionWithConditionRunsOnlyWhileItsSwitchIsClosed()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			ActionOf(fn, CouplerEvent.Movement).items[1].DelayBeforeAction = 60000;
			Unit sw = cfg.UnitGet("Spare switch");
			// The function now depends on the spare switch being On. This gives the switch an
			// input channel, three instead of two, and a state variable named by FormatVar.
			fn.cond.Add(sw, CouplerEvent.On);
			fn.cond.ConditionActive = true;

			ConfigGenerator gen = new ConfigGenerator();
			gen.Generate(new List<SyrovioProjectError>(), cfg, null);

			Assert.Null(Compile(gen, cfg));
			string state = fn.cond.FormatVar();
			Assert.Contains("if( " + state + " == 1 )", gen.oelPrg);
			// the switch's own list keeps the state: closed sets the bit, open clears it
			int swList = gen.oelPrg.IndexOf("eventlist " + ConfigGenerator.GetEventListName(sw.id));
			Assert.True(swList >= 0, gen.oelPrg);
			// Both searches start at the switch's list, so setting and clearing the bit must come
			// after its start.
			Assert.True(gen.oelPrg.IndexOf("bitsset( " + state + ", 1 )", swList) > swList);
			Assert.True(gen.oelPrg.IndexOf("bitsclear( " + state + ", 1 )", swList) > swList);
			Assert.Equal(3, cfg.OelData.inputDeviceChannelConfigContainer.Count);
		}

		// the reference ballast chosen for regulation stays when it is still an enabled ballast of the function
		[Fact]
		public void ChosenReferenceBallastIsKept()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			Unit chosen = cfg.UnitGet("Lamp A1");
			fn.RegulationSettings.ReferenceBallast = chosen;

			// CheckReferenceBallast must keep the same object, since Lamp A1 is an enabled ballast
			// in the function's group.
			fn.CheckReferenceBallast(cfg, null);

			Assert.Same(chosen, fn.RegulationSettings.ReferenceBallast);
		}

		/// <summary>
		/// Flattens a section into one string per row with cells joined by '|': the section's own
		/// rows first, then each subsection in order, recursively.
		/// </summary>
		private static List<string> ReportTexts(ReportSection section)
		{
			List<string> rows = new List<string>();
			foreach (ReportSectionRow row in section.RowList)
			{
				List<string> cells = new List<string>();
				foreach (ReportSectionRowEntry e in row.RowEntryList)
				{
					cells.Add(e.Text);
				}
				rows.Add(string.Join("|", cells.ToArray()));
			}
			foreach (ReportSection sub in section.SubSectionList)
			{
				rows.AddRange(ReportTexts(sub));
			}
			return rows;
		}

		[Fact]
		public void ReportListsUnitsAndResources()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			List<string> rows = ReportTexts(cfg.GenerateReport(null, "office.xml", false, AccessRight.None, null));

			// ballast row: name, port, address ... and the function using it
			Assert.Contains(rows, r => r.StartsWith("Lamp B5|") && r.EndsWith("|" + fn.Name));
			Assert.Contains(rows, r => r.StartsWith("Spare switch|"));
			Assert.Contains(rows, r => r.StartsWith("Morning|07:15|"));
			// resources: ballasts 2 on port A, 1 on port B, 3 of 256 in total
			Assert.Contains(rows, r => r.EndsWith("|2 / 64|1 / 64|0 / 64|0 / 64|3 / 256"));
		}

		[Fact]
		public void ReportStepOfALongPressHasTheColumnsOfItsHeader()
		{
			ActionMapping fn;
			Configuration cfg = Project(out fn);
			// Makes the long press step a dimming step, so the report has a step row under the
			// long press title.
			ActionOf(fn, CouplerEvent.LongPress).items[0].ItemAction = action.ActionId.DimmUpDown;
			List<string> rows = ReportTexts(cfg.GenerateReport(null, "office.xml", false, AccessRight.None, null));

			// event title, then the header (number, action), then the step
			int title = rows.IndexOf(Resource.GetString(Common.Global.data.Descr.GetTxtIdFromCouplerEvent(CouplerEvent.LongPress)));
			Assert.True(title >= 0);
			// The row after the title is the header and the next is the step; both must split into
			// the same number of cells.
			Assert.Equal(rows[title + 1].Split('|').Length, rows[title + 2].Split('|').Length);
		}
			[Fact]
		public void DescriptionFileWrittenAtFirstStartIsReadBack()
		{
			// A fixed name in the temp folder; it is deleted before saving and again in finally.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "model_description_test.xml");
			description builtIn = Common.Global.data.Descr;
			try
			{
				System.IO.File.Delete(file);
				Common.Global.data.SaveDescription(file);
				// Replaces the description with an emptied one, so everything compared afterwards
				// must come from the file.
				Common.Global.data.Descr = new description();
				Common.Global.data.Descr.Devices.Clear();
				Common.Global.data.Descr.Units.Clear();
				Common.Global.data.Descr.Events.Clear();
				Common.Global.data.LoadDescription(file);

				description read = Common.Global.data.Descr;
				// Devices are compared in order by GTIN and unit types, and the push-button events
				// must come back in the same order.
				Assert.Equal(builtIn.Devices.Count, read.Devices.Count);
				for (int i = 0; i < builtIn.Devices.Count; i++)
				{
					Assert.Equal(builtIn.Devices[i].GTIN, read.Devices[i].GTIN);
					Assert.Equal(builtIn.Devices[i].Units.ConvertAll(u => u.unitType), read.Devices[i].Units.ConvertAll(u => u.unitType));
				}
				Assert.Equal(builtIn.GetPossibleEvents(DataType.PushButton, 0, "", false).ConvertAll(e => builtIn.Events[e].coupEvent),
					read.GetPossibleEvents(DataType.PushButton, 0, "", false).ConvertAll(e => read.Events[e].coupEvent));
			}
			finally
			{
				// Restores the built-in description even when an assertion fails, since
				// Global.data is shared with other tests.
				Common.Global.data.Descr = builtIn;
				System.IO.File.Delete(file);
			}
		}
	}
}
