#!/usr/bin/env bash
# Builds everything, lays out the scratch folder that Tester's MySetUpClass and Utility expect, and
# runs the Tester fixtures and TestUtility in Tester and TesterPlugin, which can run here under
# Mono and Xvfb. Exits non-zero when a test fails.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/Zenrara.slnx" -c Release -nologo -v q
scratch="$root/scratch"
rm -rf "$scratch"
mkdir -p "$scratch"
cp -r "$root/stubs/install/program" "$root/stubs/install/versions" "$scratch/"
mkdir -p "$scratch/program/tutorial" "$scratch/versions\\status"
export COMPUTERNAME=TESTER ZENRARA_VERSION=0
export ZenraraProgram="$scratch/program" amosprogram="$scratch/program"
export amosexamples="$scratch/program/examples/English" amostutorial="$scratch/program/tutorial/English"
export ZenraraVersionsCurrent="$scratch/versions" XDG_CONFIG_HOME="$scratch/config"
cd "$scratch"
# The testers' Windows paths, each a plain name relative to this folder on Linux, as the code writes them.
mkdir -p 'c:\writeable' 'c:\writeable\Examples/English' \
	'c:\SubversionScratch\A\amosutilities\Tester1\AdditionalExamples\english' \
	C:/subversionscratch/A/amosutilities/Tester1/AdditionalExamples \
	C:/subversionscratch/A/amosutilities/Tester1/AdditionalExamples2 \
	C:/subversionscratch/a/amosutilities/testing2 C:/subversionscratch/a/shared/test/baseline_output \
	c:/testing2/TestOutput
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
where="class =~ /^Tester\.(TestChiSquare|TestCProbability|TestZenraraRandom|TestBatchMeans|TestSu|TestPaths|TestZenraraEngine|TestEditorForGeneralUse|TestProcessEnvironment|TestOutputComparer|TestModelVariableDictionary)$/ or class == TestUtility"
status=0
xvfb-run -a mono "$runner" "$root/Tester/bin/Release/net48/Tester.dll" \
	"$root/TesterPlugin/bin/Release/net48/TesterPlugin.dll" --where "$where" --noresult --inprocess \
	> console.txt 2>&1 || status=$?
cat console.txt
sed -n 's/^ *Test Count: [0-9]*, Passed: \([0-9]*\), Failed: \([0-9]*\).*/\1 passed, \2 failed/p' console.txt
exit $status
