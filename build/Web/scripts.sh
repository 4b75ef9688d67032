#!/usr/bin/env bash
# Puts the script libraries that the pages load (build/Web/scripts.tsv) under web/ at the paths the pages name: a
# package of the npm registry at its version, packed once into a cache, or a stand-in of stubs/. A `.js.aspx` path
# is a page that writes the script, which lies in web/App_Data/scripts (not served). The web console's build runs it.
set -euo pipefail
cd "$(dirname "$0")/../.."
cache=${XDG_CACHE_HOME:-$HOME/.cache}/web-scripts
mkdir -p "$cache"
while IFS=$'\t' read -r path pkg file; do
    case $path in ''|'#'*) continue ;; esac
    if [ "$pkg" = stubs ]; then src=stubs/$file
    else
        src=$cache/$pkg/$file
        if [ ! -f "$src" ]; then
            tgz=$(cd "$cache" && npm pack -q "$pkg" | tail -1)
            mkdir -p "$cache/$pkg" && tar xzf "$cache/$tgz" -C "$cache/$pkg" --strip-components=1 && rm "$cache/$tgz"
        fi
    fi
    mkdir -p "$(dirname "web/$path")"
    out=web/$path
    case $path in
        *.aspx) mkdir -p web/App_Data/scripts && out=web/App_Data/scripts/${path//\//_}
                [ -f "web/$path" ] || echo "<%@ Page Language=\"C#\" ContentType=\"text/javascript\" EnableSessionState=\"false\" %><% Response.WriteFile(\"~/App_Data/scripts/${path//\//_}\"); %>" > "web/$path" ;;
    esac
    # a path named on the line before too: this file follows that one (a stand-in that hands on to the library before it)
    if [ "$path" = "${last:-}" ]; then cat "$src" >> "$out"; else cmp -s "$src" "$out" || cp "$src" "$out"; fi
    last=$path
done < build/Web/scripts.tsv
