#!/bin/sh
# Stand-in for the registry value that Windows always has: the user's Desktop folder under
# HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders, which the
# e-book export reads. Mono emulates the registry under ~/.mono/registry (key folders in lower
# case), empty at first; this writes the value there, making the Desktop folder if it is missing.
desktop=$(xdg-user-dir DESKTOP 2>/dev/null || echo "$HOME/Desktop")
mkdir -p "$desktop"
key="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/explorer/shell folders"
mkdir -p "$key"
value=$(printf '%s' "$desktop" | sed -e 's/&/\&amp;/g' -e 's/</\&lt;/g' -e 's/>/\&gt;/g')
printf '<values>\n<value name="Desktop"\ntype="string">%s</value>\n</values>\n' "$value" > "$key/values.xml"
