#!/bin/sh
# Stand-in for the Visual LIC installation that MagicForms sits beside: makes a Visual LIC folder
# (default ./VisualLIC, or the folder given as $1) with the stand-in databases Data/Vmp.accdb and
# Data/Vmpsys.accdb (SQLite files made from stubs/VisualLIC/*.sql, with the sample records of Sample.sql), the fillable forms under
# MagicForms/PDF/Policies and an empty MagicForms/PDF/Temp, points the registry value
# HKLM\SOFTWARE\Bralerio\Visual LIC\Path at it (Mono keeps HKLM under MONO_REGISTRY_PATH) and starts
# the built program there under Mono (with xvfb-run where there is no display).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
vlic=$(mkdir -p "${1:-$root/VisualLIC}" && cd "${1:-$root/VisualLIC}" && pwd)
mkdir -p "$vlic/Data" "$vlic/MagicForms/PDF/Policies" "$vlic/MagicForms/PDF/Temp"
if [ ! -f "$vlic/Data/Vmp.accdb" ]; then
    sqlite3 "$vlic/Data/Vmpsys.accdb" < "$root/stubs/VisualLIC/Vmpsys.sql"
    sqlite3 "$vlic/Data/Vmp.accdb" < "$root/stubs/VisualLIC/Vmp.sql"
    (cd "$vlic/Data" && sqlite3 Vmp.accdb "ATTACH 'Vmpsys.accdb' AS vmpsys" ".read $root/stubs/VisualLIC/Sample.sql")
fi
cp "$root"/src/MagicForms/PDF/Policies/*.pdf "$vlic/MagicForms/PDF/Policies/"
export MONO_REGISTRY_PATH="$vlic/.registry"
key="$MONO_REGISTRY_PATH/LocalMachine/software/bralerio/visual lic"
mkdir -p "$key"
printf '<values>\n<value name="Path"\ntype="string">%s/</value>\n</values>\n' "$vlic" > "$key/values.xml"
export LANG=en_IN.UTF-8
export FONTCONFIG_FILE="$root/stubs/fonts.conf"
cd "$vlic"
exe="$root/src/bin/Debug/net48/MagicForms.exe"
if [ -n "$DISPLAY" ]; then
    exec mono "$exe"
else
    exec xvfb-run -a mono "$exe"
fi
